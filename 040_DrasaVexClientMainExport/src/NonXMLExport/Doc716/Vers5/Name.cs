/*
 * Name reuses the person name type unchanged. NameRus writes a person's last, first and middle
 * names as attributes of one element.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class Name : NamePerson_Type
    {

    }
    public class NameRus : NoXMLStringer716
    {
        xmlString _lastname;
        xmlString _firstname;
        xmlString _middlename;
        public xmlString LastName { get { return _lastname; } }
        public xmlString FirstName { get { return _firstname; } }
        public xmlString MiddleName { get { return _middlename; } }
        /// <summary>
        /// Passes true for LastName and FirstName and false for MiddleName.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("LastName", LastName, true);
            AddAttrib("FirstName", FirstName, true);
            AddAttrib("MiddleName", MiddleName, false);
        }
    }

}
