/*
 * Writes a person's last, first and middle names as attributes, all taken from one comma-separated
 * string. initByString splits the string and reads the parts by the FIO positions. The last and
 * first names are added with the flag true and the middle name with false.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    public class NameRus : NoXMLStringer716
    {
        /// <summary>
        /// The enum values give the split positions. For example, "A,B,C" yields last name A, first
        /// name B and middle name C.
        /// </summary>
        enum FIO { LastName, FirstName, MiddleName }
        #region subelements
        private xmlString _lastname;
        private xmlString _firstname;
        private xmlString _middlename;

        public xmlString LastName { get { return _lastname; } }
        public xmlString FirstName { get { return _firstname; } }
        public xmlString MiddleName { get { return _middlename; } }

        #endregion

        #region fill attribs
        protected override void fillAttribs()
        {
            AddAttrib("LastName", LastName, true);
            AddAttrib("FirstName", FirstName, true);
            AddAttrib("MiddleName", MiddleName, false);
        }
        #endregion

        public void initByString(string s)
        {
            utilsNonXML.splitter sp = new utilsNonXML.splitter(s, ',');
            strProp(ref _firstname, sp[(int)FIO.FirstName]);
            strProp(ref _lastname, sp[(int)FIO.LastName]);
            // The middle name uses thenStrProp, while the other two use strProp.
            thenStrProp(ref _middlename, sp[(int)FIO.MiddleName]);
        }

    }
}
