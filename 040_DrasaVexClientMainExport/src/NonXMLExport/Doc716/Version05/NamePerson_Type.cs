/*
 * Builds a person's name from one comma-separated string split into positions named by
 * utilsNonXML.Header. initNamePerson stores the name type and transliteration type, which
 * fillAttribs writes as attributes, and keeps the split parts. Each child getter creates its
 * element from the part at its Header position. FirstName, MiddleName, NamePrefix and LastName
 * also receive a second part taken from a type position. initThis adds the nine children in fixed
 * order, from preceding title to general suffix.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Exchange.DataManager;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using Header = DrasaVex.Client.Main.Export.NonXMLExport.Common.utilsNonXML.Header;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    #region NamePerson_Type 716-0.5
    /// <summary>
    /// 716.xsd - Person_Name типа Person_Name_Type 
    /// 716_Corr.xsd - Person_Name типа Person_Name_Type
    /// </summary>
    public class NamePerson_Type : NoXMLStringer716
    {
        #region Sub-elements
        private xmlString _nametype;
        private xmlString _translittype;
        private PrecedingTitle _precedingtitle;
        private Title _title;
        private FirstName _firstname;
        private MiddleName _middlename;
        private NamePrefix _nameprefix;
        private LastName _lastname;
        private GenerationIdentifier _generationidentifier;
        private Suffix _suffix;
        private GeneralSuffix _generalsuffix;

        /// <summary>
        /// Set only by initNamePerson. The child getters index into it, so initNamePerson must run
        /// before initThis or any getter.
        /// </summary>
        utilsNonXML.splitter personProps;

        public xmlString nameType { get { return _nametype; } }
        public xmlString TranslitType { get { return _translittype; } }


        #region attribs

        protected override void fillAttribs()
        {
            AddAttrib("nameType", nameType, false);
            AddAttrib("TranslitType", TranslitType, false);
        }

        #endregion

        public PrecedingTitle PrecedingTitle
        { get { return thenFactory(ref _precedingtitle, personProps[(int)Header.PrecedingTitle]); } }
        public Title Title
        { get { return thenFactory(ref _title, personProps[(int)Header.Title]); } }
        /// <summary>
        /// FirstName and LastName are built with factory, while the other parts use thenFactory.
        /// </summary>
        public FirstName FirstName
        { get { return factory(ref _firstname, personProps[(int)Header.FirstName], personProps[(int)Header.FirstNameType]); } }
        public MiddleName MiddleName
        {
            get
            {
                return thenFactory(
                ref _middlename,
                personProps[(int)Header.MiddleName],
                personProps[(int)Header.MiddleNameType]);
            }
        }
        public NamePrefix NamePrefix
        {
            get { return thenFactory(ref _nameprefix, personProps[(int)Header.NamePrefix], personProps[(int)Header.NamePrefixType]); }
        }
        public LastName LastName
        {
            get { return factory(ref _lastname, personProps[(int)Header.LastName], personProps[(int)Header.LastNameType]); }
        }
        public GenerationIdentifier GenerationIdentifier
        { get { return thenFactory(ref _generationidentifier, personProps[(int)Header.GenerationIdentifier]); } }
        /// <summary>
        /// Suffix and GeneralSuffix call thenFactory for its effect on the field and then return
        /// the field, rather than returning thenFactory's result as the getters above do.
        /// </summary>
        public Suffix Suffix
        { get { thenFactory(ref _suffix, personProps[(int)Header.Suffix]); return _suffix; } }
        public GeneralSuffix GeneralSuffix
        { get { thenFactory(ref _generalsuffix, personProps[(int)Header.GeneralSuffix]); return _generalsuffix; } }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The order of these calls sets the order in which the nine name parts are added.
            addSubElement(PrecedingTitle);
            addSubElement(Title);
            addSubElement(FirstName);
            addSubElement(MiddleName);
            addSubElement(NamePrefix);
            addSubElement(LastName);
            addSubElement(GenerationIdentifier);
            addSubElement(Suffix);
            addSubElement(GeneralSuffix);
        }
        #endregion



        /// <summary>
        /// nameType and translType go to the two attributes. name is split on commas, and each part
        /// is addressed by a Header index; for example, the FirstName part sits at Header.FirstName
        /// and its type at Header.FirstNameType.
        /// </summary>
        public void initNamePerson(string nameType, string name, string translType)
        {
            strProp(ref _nametype, nameType);
            strProp(ref _translittype, translType);
            personProps = new utilsNonXML.splitter(name, ',');
        }
    }
    #endregion
}
