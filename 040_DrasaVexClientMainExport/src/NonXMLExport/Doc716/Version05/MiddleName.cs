/*
 * Middle-name element with an extra xnlNameType attribute. In setProps, the attribute's value
 * comes from the values array at Subelement.AttributeProp, with an empty string given as fallback.
 * fillAttribs adds it with the false flag, in the same way as the other name parts.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region NamePerson_Type.MiddleName
    /// <summary>
    /// 716.xsd - MiddleName простого типа StringMax140_Type; 
    /// 716_Corr.xsd - MiddleName простого типа StringMax128_Type
    /// </summary>
    public class MiddleName : NameInfo
    {
        #region Attribs

        xmlString _xnlnametype;
        public xmlString xnlNameType { get { return _xnlnametype; } }
        protected override void fillAttribs()
        {
            AddAttrib("xnlNameType", xnlNameType, false);
        }
        #endregion
        protected override void setProps(string[] values)
        {
            thenStrProp(ref _xnlnametype,
                 utilsNonXML.extractValue(values, (int)Subelement.AttributeProp, ""));
        }
    }
    #endregion
}
