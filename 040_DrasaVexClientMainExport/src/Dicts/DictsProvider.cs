
/*
 * Sets up program-wide storage as private static fields, each initialised to null. The fields are
 * two template dictionaries, one identification-rules dictionary, 135 filter conditions and 280
 * identification rule filters. No statement here stores any other value in them. Because they are
 * private, only code inside DictsProvider can assign them. A static class has no instances, so
 * each field exists once for the whole program: whatever one caller stores is what every later
 * caller reads, and null marks a field that has not been assigned yet.
 */
namespace DrasaVex.Client.Main.Export.Dicts
{
    static partial class DictsProvider
    {
        //Templates

        static MainTemplatesDict fMainTemplates = null;
        /// <summary>
        /// This and fMainTemplates just above are the only two fields under the Templates heading.
        /// Both start as null, so any code that reads either one has to cope with null until
        /// something in DictsProvider assigns it.
        /// </summary>
        static MainTemplateTypesDict fMainTemplateTypes = null;


        //Import

        static ImportIdentificationRulesDict fImportIdentificationRules = null;
        /// <summary>
        /// From here through fImportCondition66 every field is a filter condition: 135 in all, 98
        /// typed ImportFilterCondition and 37 typed ExportFilterCondition, interleaved rather than
        /// grouped by type. The Import heading covers the export-typed ones too, so read each
        /// field's declared type, not its place under the heading. fImportIdentificationRules, just
        /// above, is a third kind, typed as a rules dictionary.
        /// </summary>
        static ImportFilterCondition fILIK = null;
        static ImportFilterCondition fIME = null;
        static ImportFilterCondition fIML = null;
        /// <summary>
        /// Every initialiser in this class stores null. C# runs static field initialisers in
        /// textual order within a declaration, but since all of them store the same value, that
        /// order makes no difference to any starting value.
        /// </summary>
        static ImportFilterCondition fIMS = null;
        static ImportFilterCondition fIMD = null;
        /// <summary>
        /// fEMD is the first ExportFilterCondition in the block. Both condition types accept null,
        /// so both are reference types. A field declared with one type cannot hold a value of the
        /// other unless a conversion exists, so moving a field between the two kinds means changing
        /// its declared type, not just where it sits.
        /// </summary>
        static ExportFilterCondition fEMD = null;
        static ImportFilterCondition fCLM = null;
        static ExportFilterCondition fECLM = null;
        /// <summary>
        /// fIR is an ImportFilterCondition even though its name begins like the many
        /// ImportIdentificationRuleFilter fields further down. The declared type, not the name
        /// prefix, tells which kind a field holds.
        /// </summary>
        static ImportFilterCondition fIR = null;
        static ExportFilterCondition fER = null;
        static ImportFilterCondition fIK = null;
        static ExportFilterCondition fEK = null;
        static ImportFilterCondition fNE = null;
        static ExportFilterCondition fENE = null;
        static ImportFilterCondition fIOK = null;
        static ExportFilterCondition fEOK = null;
        static ImportFilterCondition fIU = null;
        static ExportFilterCondition fEU = null;
        static ImportFilterCondition fIOZUK = null;
        static ExportFilterCondition fEOZUK = null;
        static ImportFilterCondition fIP = null;
        static ExportFilterCondition fEP = null;
        static ImportFilterCondition fIPOK = null;
        static ImportFilterCondition fIPOI = null;
        static ImportFilterCondition fIPF = null;
        static ImportFilterCondition fIMO = null;
        static ImportFilterCondition fIT = null;
        static ImportFilterCondition fITr = null;
        /// <summary>
        /// fEPOK sits several lines below fIPOK, while most similarly named import and export
        /// fields above sit side by side. Nothing in these declarations ties an import field to an
        /// export field, so matching names carry no link in code.
        /// </summary>
        static ExportFilterCondition fEPOK = null;
        static ImportFilterCondition fID = null;
        static ExportFilterCondition fEW = null;
        static ImportFilterCondition fIW = null;
        static ExportFilterCondition fEOCZS = null;
        static ImportFilterCondition fIOCZS = null;
        static ExportFilterCondition fEOCZK = null;
        static ImportFilterCondition fIOCZK = null;
        static ImportFilterCondition fISL = null;
        /// <summary>
        /// fSL and fISL, on the line above, are two distinct fields of the same type. Assigning one
        /// leaves the other unchanged, still null if nothing else assigns it. The export-typed fESL
        /// comes three lines later.
        /// </summary>
        static ImportFilterCondition fSL = null;
        static ImportFilterCondition fIPOZC = null;
        static ImportFilterCondition fIDO = null;
        static ExportFilterCondition fESL = null;
        static ImportFilterCondition fIMATE = null;
        static ImportFilterCondition fIOCZM = null;
        static ImportFilterCondition fIOCZP = null;
        static ImportFilterCondition fIC = null;
        static ImportFilterCondition fICS = null;
        /// <summary>
        /// Numbered import conditions start here and run from 01 to 66 with no gaps. They are
        /// interleaved with fExportCondition01 to fExportCondition17 and with six lettered export
        /// fields, fEPOZC through fECS. The import and export sequences are counted separately, so
        /// fImportCondition05 and fExportCondition05 share only a number.
        /// </summary>
        static ImportFilterCondition fImportCondition01 = null;
        static ImportFilterCondition fImportCondition02 = null;
        static ImportFilterCondition fImportCondition03 = null;
        static ImportFilterCondition fImportCondition04 = null;
        static ImportFilterCondition fImportCondition05 = null;
        static ImportFilterCondition fImportCondition06 = null;
        static ExportFilterCondition fEPOZC = null;
        static ImportFilterCondition fImportCondition07 = null;
        static ImportFilterCondition fImportCondition08 = null;
        static ExportFilterCondition fEDO = null;
        static ImportFilterCondition fImportCondition09 = null;
        static ImportFilterCondition fImportCondition10 = null;
        static ExportFilterCondition fEMATE = null;
        static ImportFilterCondition fImportCondition11 = null;
        static ImportFilterCondition fImportCondition12 = null;
        static ExportFilterCondition fEOCZM = null;
        static ImportFilterCondition fImportCondition13 = null;
        static ImportFilterCondition fImportCondition14 = null;
        static ExportFilterCondition fEOCZP = null;
        static ImportFilterCondition fImportCondition15 = null;
        static ExportFilterCondition fECS = null;
        static ImportFilterCondition fImportCondition16 = null;
        static ImportFilterCondition fImportCondition17 = null;
        static ImportFilterCondition fImportCondition18 = null;
        static ImportFilterCondition fImportCondition19 = null;
        static ImportFilterCondition fImportCondition20 = null;
        static ImportFilterCondition fImportCondition21 = null;
        /// <summary>
        /// fExportCondition01 starts the export sequence, which reaches 17 at the last export field
        /// in the block. Every number in between appears exactly once, so the next unused number in
        /// that sequence is 18.
        /// </summary>
        static ExportFilterCondition fExportCondition01 = null;
        static ImportFilterCondition fImportCondition22 = null;
        static ExportFilterCondition fExportCondition02 = null;
        static ImportFilterCondition fImportCondition23 = null;
        static ExportFilterCondition fExportCondition03 = null;
        static ImportFilterCondition fImportCondition24 = null;
        static ExportFilterCondition fExportCondition04 = null;
        static ImportFilterCondition fImportCondition25 = null;
        static ExportFilterCondition fExportCondition05 = null;
        static ImportFilterCondition fImportCondition26 = null;
        static ImportFilterCondition fImportCondition27 = null;
        static ImportFilterCondition fImportCondition28 = null;
        static ImportFilterCondition fImportCondition29 = null;
        static ExportFilterCondition fExportCondition06 = null;
        static ImportFilterCondition fImportCondition30 = null;
        static ImportFilterCondition fImportCondition31 = null;
        static ImportFilterCondition fImportCondition32 = null;
        static ImportFilterCondition fImportCondition33 = null;
        static ImportFilterCondition fImportCondition34 = null;
        static ImportFilterCondition fImportCondition35 = null;
        static ImportFilterCondition fImportCondition36 = null;
        static ImportFilterCondition fImportCondition37 = null;
        static ImportFilterCondition fImportCondition38 = null;
        static ImportFilterCondition fImportCondition39 = null;
        static ImportFilterCondition fImportCondition40 = null;
        static ImportFilterCondition fImportCondition41 = null;
        static ImportFilterCondition fImportCondition42 = null;
        static ImportFilterCondition fImportCondition43 = null;
        /// <summary>
        /// Fourteen import conditions, numbered 30 to 43, sit between fExportCondition06 and this
        /// field with no export field among them. That is the longest unbroken import-typed run in
        /// the block.
        /// </summary>
        static ExportFilterCondition fExportCondition07 = null;
        static ImportFilterCondition fImportCondition44 = null;
        static ExportFilterCondition fExportCondition08 = null;
        static ImportFilterCondition fImportCondition45 = null;
        static ImportFilterCondition fImportCondition46 = null;
        static ExportFilterCondition fExportCondition09 = null;
        static ImportFilterCondition fImportCondition47 = null;
        static ExportFilterCondition fExportCondition10 = null;
        static ImportFilterCondition fImportCondition48 = null;
        static ImportFilterCondition fImportCondition49 = null;
        static ImportFilterCondition fImportCondition50 = null;
        static ExportFilterCondition fExportCondition11 = null;
        static ImportFilterCondition fImportCondition51 = null;
        static ImportFilterCondition fImportCondition52 = null;
        static ImportFilterCondition fImportCondition53 = null;
        static ImportFilterCondition fImportCondition54 = null;
        static ImportFilterCondition fImportCondition55 = null;
        static ExportFilterCondition fExportCondition12 = null;
        static ImportFilterCondition fImportCondition56 = null;
        static ExportFilterCondition fExportCondition13 = null;
        static ImportFilterCondition fImportCondition57 = null;
        static ImportFilterCondition fImportCondition58 = null;
        static ImportFilterCondition fImportCondition59 = null;
        static ExportFilterCondition fExportCondition14 = null;
        static ImportFilterCondition fImportCondition60 = null;
        static ImportFilterCondition fImportCondition61 = null;
        static ImportFilterCondition fImportCondition62 = null;
        static ExportFilterCondition fExportCondition15 = null;
        static ImportFilterCondition fImportCondition63 = null;
        static ImportFilterCondition fImportCondition64 = null;
        static ExportFilterCondition fExportCondition16 = null;
        static ImportFilterCondition fImportCondition65 = null;
        static ExportFilterCondition fExportCondition17 = null;
        /// <summary>
        /// fImportCondition66 closes the condition block. Declaring a field with a name
        /// DictsProvider already uses is a compile error, so a new condition needs an unused name,
        /// such as fImportCondition67.
        /// </summary>
        static ImportFilterCondition fImportCondition66 = null;

        /// <summary>
        /// From here to the end every field is an ImportIdentificationRuleFilter. The 84 lettered
        /// names come first, split by blank lines into eight runs of 5, 6, 17, 11, 11, 18, 6 and 10
        /// fields. The blank lines are the only grouping, since type, modifiers and initialiser are
        /// identical for all of them.
        /// </summary>
        static ImportIdentificationRuleFilter fIRMA = null;
        static ImportIdentificationRuleFilter fIRGR = null;
        static ImportIdentificationRuleFilter fIRMO = null;
        static ImportIdentificationRuleFilter fIRWT = null;
        static ImportIdentificationRuleFilter fIRDME = null;

        /// <summary>
        /// This second run has six fields. fIRMME differs from fIRDME above by one letter, and
        /// fIRMFT here differs from fIRFT in the next run. Each is a separate field, so mixing up
        /// two such names still compiles but reads or writes the wrong field.
        /// </summary>
        static ImportIdentificationRuleFilter fIRMME = null;
        static ImportIdentificationRuleFilter fIRMGM = null;
        static ImportIdentificationRuleFilter fIRMGP = null;
        static ImportIdentificationRuleFilter fIRMFT = null;
        static ImportIdentificationRuleFilter fIRMPH = null;
        static ImportIdentificationRuleFilter fIRMPHP = null;

        /// <summary>
        /// The third run holds 17 fields, from fIRL to fIOFA. No field in this class is readonly,
        /// so code in DictsProvider can replace any of them at any time, and a reader sees whatever
        /// the last store left.
        /// </summary>
        static ImportIdentificationRuleFilter fIRL = null;
        static ImportIdentificationRuleFilter fIROM = null;
        static ImportIdentificationRuleFilter fIROI = null;
        static ImportIdentificationRuleFilter fIROCZ = null;
        static ImportIdentificationRuleFilter fIROA = null;
        static ImportIdentificationRuleFilter fIROP = null;
        static ImportIdentificationRuleFilter fIRFL = null;
        static ImportIdentificationRuleFilter fIRFT = null;
        static ImportIdentificationRuleFilter fIRLT = null;
        static ImportIdentificationRuleFilter fIROFN = null;
        static ImportIdentificationRuleFilter fIRO = null;
        static ImportIdentificationRuleFilter fIROFT = null;
        /// <summary>
        /// fIL and the four fields after it lack the fIR prefix that most names in this run share.
        /// They still have the same ImportIdentificationRuleFilter type and the same null starting
        /// value.
        /// </summary>
        static ImportIdentificationRuleFilter fIL = null;
        static ImportIdentificationRuleFilter fILA = null;
        static ImportIdentificationRuleFilter fILT = null;
        static ImportIdentificationRuleFilter fIOF = null;
        static ImportIdentificationRuleFilter fIOFA = null;

        /// <summary>
        /// The fourth run holds 11 fields, from fIRNB to fIRNT, and like every rule filter each
        /// starts null on its own.
        /// </summary>
        static ImportIdentificationRuleFilter fIRNB = null;
        static ImportIdentificationRuleFilter fIRNBA = null;
        static ImportIdentificationRuleFilter fIRNBT = null;
        static ImportIdentificationRuleFilter fIRNBL = null;
        static ImportIdentificationRuleFilter fIROG = null;
        static ImportIdentificationRuleFilter fIROGA = null;
        /// <summary>
        /// fIDdoOF and fIDdoA mix upper and lower case. C# identifiers are case-sensitive, so every
        /// use must match the exact casing shown.
        /// </summary>
        static ImportIdentificationRuleFilter fIDdoOF = null;
        static ImportIdentificationRuleFilter fIDdoA = null;
        static ImportIdentificationRuleFilter fIRNA = null;
        static ImportIdentificationRuleFilter fIRNAA = null;
        static ImportIdentificationRuleFilter fIRNT = null;

        /// <summary>
        /// The fifth run holds 11 fields, from fIRI to fIRBD. fIRPT here and fIRPT2 in the next run
        /// are unrelated fields, because a trailing digit creates no link between variables in C#.
        /// </summary>
        static ImportIdentificationRuleFilter fIRI = null;
        static ImportIdentificationRuleFilter fIRPA = null;
        static ImportIdentificationRuleFilter fIRPT = null;
        static ImportIdentificationRuleFilter fIRKU = null;
        static ImportIdentificationRuleFilter fIRDW = null;
        static ImportIdentificationRuleFilter fIRDWF = null;
        static ImportIdentificationRuleFilter fIRDZ = null;
        static ImportIdentificationRuleFilter fIRDZF = null;
        static ImportIdentificationRuleFilter fIRB = null;
        static ImportIdentificationRuleFilter fIRBN = null;
        static ImportIdentificationRuleFilter fIRBD = null;

        /// <summary>
        /// The sixth run is the longest lettered run, with 18 fields from fIRK to fIMaD. It
        /// contains fIROFT2, fIRO2 and fIRPT2, each a field separate from fIROFT, fIRO and fIRPT,
        /// and all six start null independently.
        /// </summary>
        static ImportIdentificationRuleFilter fIRK = null;
        static ImportIdentificationRuleFilter fIRKD = null;
        static ImportIdentificationRuleFilter fIROFT2 = null;
        static ImportIdentificationRuleFilter fIROZUK = null;
        static ImportIdentificationRuleFilter fIROZS = null;
        static ImportIdentificationRuleFilter fIRPK = null;
        static ImportIdentificationRuleFilter fIRPN = null;
        static ImportIdentificationRuleFilter fIRPD = null;
        static ImportIdentificationRuleFilter fIRO2 = null;
        static ImportIdentificationRuleFilter fIRPOA = null;
        static ImportIdentificationRuleFilter fIRPOIFB = null;
        static ImportIdentificationRuleFilter fIRPOIFS = null;
        static ImportIdentificationRuleFilter fIRPOIND = null;
        static ImportIdentificationRuleFilter fIRPOD = null;
        static ImportIdentificationRuleFilter fIRPI = null;
        static ImportIdentificationRuleFilter fIRPT2 = null;
        /// <summary>
        /// fIMaT and fIMaD are rule filters, while fIMATE in the condition block is an
        /// ImportFilterCondition. Names that differ only in case do not clash in C#, so check the
        /// exact spelling when reading or assigning.
        /// </summary>
        static ImportIdentificationRuleFilter fIMaT = null;
        static ImportIdentificationRuleFilter fIMaD = null;

        /// <summary>
        /// The seventh run holds six fields, from fIRPZC to fIRDOC.
        /// </summary>
        static ImportIdentificationRuleFilter fIRPZC = null;
        static ImportIdentificationRuleFilter fIRPZCP = null;
        static ImportIdentificationRuleFilter fIROZC = null;
        static ImportIdentificationRuleFilter fIROZCA = null;
        static ImportIdentificationRuleFilter fIRDO = null;
        static ImportIdentificationRuleFilter fIRDOC = null;

        /// <summary>
        /// The eighth and last lettered run holds ten fields, from fIRSA to fIRSD. fIRSD is the
        /// 84th rule filter, and the numbered names continue at 085.
        /// </summary>
        static ImportIdentificationRuleFilter fIRSA = null;
        static ImportIdentificationRuleFilter fIRS = null;
        static ImportIdentificationRuleFilter fIRSM = null;
        static ImportIdentificationRuleFilter fIRSOOS = null;
        static ImportIdentificationRuleFilter fIRSOOSOF = null;
        static ImportIdentificationRuleFilter fIRSOOSOFC = null;
        static ImportIdentificationRuleFilter fIRSOOSOO = null;
        static ImportIdentificationRuleFilter fIRSOOSTS = null;
        static ImportIdentificationRuleFilter fIRSP = null;
        static ImportIdentificationRuleFilter fIRSD = null;

        /// <summary>
        /// Numbered rule filters take over at 085, one per line up to 280 with none skipped. Each
        /// suffix therefore equals the field's position among all rule filters, counted from fIRMA.
        /// Zero-padding every suffix to three digits keeps the names the same length, so sorting by
        /// name matches sorting by number.
        /// </summary>
        static ImportIdentificationRuleFilter fIdentificationRule085 = null;
        static ImportIdentificationRuleFilter fIdentificationRule086 = null;
        static ImportIdentificationRuleFilter fIdentificationRule087 = null;
        static ImportIdentificationRuleFilter fIdentificationRule088 = null;
        static ImportIdentificationRuleFilter fIdentificationRule089 = null;
        static ImportIdentificationRuleFilter fIdentificationRule090 = null;
        static ImportIdentificationRuleFilter fIdentificationRule091 = null;
        static ImportIdentificationRuleFilter fIdentificationRule092 = null;
        static ImportIdentificationRuleFilter fIdentificationRule093 = null;
        static ImportIdentificationRuleFilter fIdentificationRule094 = null;
        static ImportIdentificationRuleFilter fIdentificationRule095 = null;
        static ImportIdentificationRuleFilter fIdentificationRule096 = null;
        static ImportIdentificationRuleFilter fIdentificationRule097 = null;
        static ImportIdentificationRuleFilter fIdentificationRule098 = null;
        static ImportIdentificationRuleFilter fIdentificationRule099 = null;
        static ImportIdentificationRuleFilter fIdentificationRule100 = null;
        static ImportIdentificationRuleFilter fIdentificationRule101 = null;
        static ImportIdentificationRuleFilter fIdentificationRule102 = null;
        static ImportIdentificationRuleFilter fIdentificationRule103 = null;
        static ImportIdentificationRuleFilter fIdentificationRule104 = null;
        static ImportIdentificationRuleFilter fIdentificationRule105 = null;
        static ImportIdentificationRuleFilter fIdentificationRule106 = null;
        static ImportIdentificationRuleFilter fIdentificationRule107 = null;
        static ImportIdentificationRuleFilter fIdentificationRule108 = null;
        static ImportIdentificationRuleFilter fIdentificationRule109 = null;
        static ImportIdentificationRuleFilter fIdentificationRule110 = null;
        static ImportIdentificationRuleFilter fIdentificationRule111 = null;
        static ImportIdentificationRuleFilter fIdentificationRule112 = null;
        static ImportIdentificationRuleFilter fIdentificationRule113 = null;
        static ImportIdentificationRuleFilter fIdentificationRule114 = null;
        static ImportIdentificationRuleFilter fIdentificationRule115 = null;
        static ImportIdentificationRuleFilter fIdentificationRule116 = null;
        static ImportIdentificationRuleFilter fIdentificationRule117 = null;
        static ImportIdentificationRuleFilter fIdentificationRule118 = null;
        static ImportIdentificationRuleFilter fIdentificationRule119 = null;
        static ImportIdentificationRuleFilter fIdentificationRule120 = null;
        static ImportIdentificationRuleFilter fIdentificationRule121 = null;
        static ImportIdentificationRuleFilter fIdentificationRule122 = null;
        static ImportIdentificationRuleFilter fIdentificationRule123 = null;
        static ImportIdentificationRuleFilter fIdentificationRule124 = null;
        static ImportIdentificationRuleFilter fIdentificationRule125 = null;
        static ImportIdentificationRuleFilter fIdentificationRule126 = null;
        static ImportIdentificationRuleFilter fIdentificationRule127 = null;
        static ImportIdentificationRuleFilter fIdentificationRule128 = null;
        static ImportIdentificationRuleFilter fIdentificationRule129 = null;
        static ImportIdentificationRuleFilter fIdentificationRule130 = null;
        static ImportIdentificationRuleFilter fIdentificationRule131 = null;
        static ImportIdentificationRuleFilter fIdentificationRule132 = null;
        static ImportIdentificationRuleFilter fIdentificationRule133 = null;
        static ImportIdentificationRuleFilter fIdentificationRule134 = null;
        static ImportIdentificationRuleFilter fIdentificationRule135 = null;
        static ImportIdentificationRuleFilter fIdentificationRule136 = null;
        static ImportIdentificationRuleFilter fIdentificationRule137 = null;
        static ImportIdentificationRuleFilter fIdentificationRule138 = null;
        static ImportIdentificationRuleFilter fIdentificationRule139 = null;
        static ImportIdentificationRuleFilter fIdentificationRule140 = null;
        /// <summary>
        /// Like every field here, this one has no value of its own. The explicit null matches the
        /// default a static reference field already has, so dropping the initialiser would not
        /// change its starting value.
        /// </summary>
        static ImportIdentificationRuleFilter fIdentificationRule141 = null;
        static ImportIdentificationRuleFilter fIdentificationRule142 = null;
        static ImportIdentificationRuleFilter fIdentificationRule143 = null;
        static ImportIdentificationRuleFilter fIdentificationRule144 = null;
        static ImportIdentificationRuleFilter fIdentificationRule145 = null;
        static ImportIdentificationRuleFilter fIdentificationRule146 = null;
        static ImportIdentificationRuleFilter fIdentificationRule147 = null;
        static ImportIdentificationRuleFilter fIdentificationRule148 = null;
        static ImportIdentificationRuleFilter fIdentificationRule149 = null;
        static ImportIdentificationRuleFilter fIdentificationRule150 = null;
        static ImportIdentificationRuleFilter fIdentificationRule151 = null;
        static ImportIdentificationRuleFilter fIdentificationRule152 = null;
        static ImportIdentificationRuleFilter fIdentificationRule153 = null;
        static ImportIdentificationRuleFilter fIdentificationRule154 = null;
        static ImportIdentificationRuleFilter fIdentificationRule155 = null;
        static ImportIdentificationRuleFilter fIdentificationRule156 = null;
        static ImportIdentificationRuleFilter fIdentificationRule157 = null;
        static ImportIdentificationRuleFilter fIdentificationRule158 = null;
        static ImportIdentificationRuleFilter fIdentificationRule159 = null;
        static ImportIdentificationRuleFilter fIdentificationRule160 = null;
        static ImportIdentificationRuleFilter fIdentificationRule161 = null;
        static ImportIdentificationRuleFilter fIdentificationRule162 = null;
        static ImportIdentificationRuleFilter fIdentificationRule163 = null;
        static ImportIdentificationRuleFilter fIdentificationRule164 = null;
        static ImportIdentificationRuleFilter fIdentificationRule165 = null;
        static ImportIdentificationRuleFilter fIdentificationRule166 = null;
        static ImportIdentificationRuleFilter fIdentificationRule167 = null;
        static ImportIdentificationRuleFilter fIdentificationRule168 = null;
        static ImportIdentificationRuleFilter fIdentificationRule169 = null;
        static ImportIdentificationRuleFilter fIdentificationRule170 = null;
        static ImportIdentificationRuleFilter fIdentificationRule171 = null;
        static ImportIdentificationRuleFilter fIdentificationRule172 = null;
        static ImportIdentificationRuleFilter fIdentificationRule173 = null;
        static ImportIdentificationRuleFilter fIdentificationRule174 = null;
        static ImportIdentificationRuleFilter fIdentificationRule175 = null;
        static ImportIdentificationRuleFilter fIdentificationRule176 = null;
        static ImportIdentificationRuleFilter fIdentificationRule177 = null;
        static ImportIdentificationRuleFilter fIdentificationRule178 = null;
        static ImportIdentificationRuleFilter fIdentificationRule179 = null;
        static ImportIdentificationRuleFilter fIdentificationRule180 = null;
        /// <summary>
        /// A check of the position rule: this field is declared 96 lines after
        /// fIdentificationRule085, and 85 + 96 = 181, matching its suffix. Counting from fIRMA, 84
        /// lettered fields plus the 97 numbered ones from 085 to 181 also give 181.
        /// </summary>
        static ImportIdentificationRuleFilter fIdentificationRule181 = null;
        static ImportIdentificationRuleFilter fIdentificationRule182 = null;
        static ImportIdentificationRuleFilter fIdentificationRule183 = null;
        static ImportIdentificationRuleFilter fIdentificationRule184 = null;
        static ImportIdentificationRuleFilter fIdentificationRule185 = null;
        static ImportIdentificationRuleFilter fIdentificationRule186 = null;
        static ImportIdentificationRuleFilter fIdentificationRule187 = null;
        static ImportIdentificationRuleFilter fIdentificationRule188 = null;
        static ImportIdentificationRuleFilter fIdentificationRule189 = null;
        static ImportIdentificationRuleFilter fIdentificationRule190 = null;
        static ImportIdentificationRuleFilter fIdentificationRule191 = null;
        static ImportIdentificationRuleFilter fIdentificationRule192 = null;
        static ImportIdentificationRuleFilter fIdentificationRule193 = null;
        static ImportIdentificationRuleFilter fIdentificationRule194 = null;
        static ImportIdentificationRuleFilter fIdentificationRule195 = null;
        static ImportIdentificationRuleFilter fIdentificationRule196 = null;
        static ImportIdentificationRuleFilter fIdentificationRule197 = null;
        static ImportIdentificationRuleFilter fIdentificationRule198 = null;
        static ImportIdentificationRuleFilter fIdentificationRule199 = null;
        static ImportIdentificationRuleFilter fIdentificationRule200 = null;
        static ImportIdentificationRuleFilter fIdentificationRule201 = null;
        static ImportIdentificationRuleFilter fIdentificationRule202 = null;
        static ImportIdentificationRuleFilter fIdentificationRule203 = null;
        static ImportIdentificationRuleFilter fIdentificationRule204 = null;
        static ImportIdentificationRuleFilter fIdentificationRule205 = null;
        static ImportIdentificationRuleFilter fIdentificationRule206 = null;
        static ImportIdentificationRuleFilter fIdentificationRule207 = null;
        static ImportIdentificationRuleFilter fIdentificationRule208 = null;
        static ImportIdentificationRuleFilter fIdentificationRule209 = null;
        static ImportIdentificationRuleFilter fIdentificationRule210 = null;
        static ImportIdentificationRuleFilter fIdentificationRule211 = null;
        static ImportIdentificationRuleFilter fIdentificationRule212 = null;
        static ImportIdentificationRuleFilter fIdentificationRule213 = null;
        static ImportIdentificationRuleFilter fIdentificationRule214 = null;
        static ImportIdentificationRuleFilter fIdentificationRule215 = null;
        static ImportIdentificationRuleFilter fIdentificationRule216 = null;
        static ImportIdentificationRuleFilter fIdentificationRule217 = null;
        static ImportIdentificationRuleFilter fIdentificationRule218 = null;
        static ImportIdentificationRuleFilter fIdentificationRule219 = null;
        static ImportIdentificationRuleFilter fIdentificationRule220 = null;
        static ImportIdentificationRuleFilter fIdentificationRule221 = null;
        static ImportIdentificationRuleFilter fIdentificationRule222 = null;
        static ImportIdentificationRuleFilter fIdentificationRule223 = null;
        static ImportIdentificationRuleFilter fIdentificationRule224 = null;
        static ImportIdentificationRuleFilter fIdentificationRule225 = null;
        static ImportIdentificationRuleFilter fIdentificationRule226 = null;
        static ImportIdentificationRuleFilter fIdentificationRule227 = null;
        static ImportIdentificationRuleFilter fIdentificationRule228 = null;
        static ImportIdentificationRuleFilter fIdentificationRule229 = null;
        static ImportIdentificationRuleFilter fIdentificationRule230 = null;
        static ImportIdentificationRuleFilter fIdentificationRule231 = null;
        static ImportIdentificationRuleFilter fIdentificationRule232 = null;
        static ImportIdentificationRuleFilter fIdentificationRule233 = null;
        static ImportIdentificationRuleFilter fIdentificationRule234 = null;
        static ImportIdentificationRuleFilter fIdentificationRule235 = null;
        static ImportIdentificationRuleFilter fIdentificationRule236 = null;
        static ImportIdentificationRuleFilter fIdentificationRule237 = null;
        static ImportIdentificationRuleFilter fIdentificationRule238 = null;
        static ImportIdentificationRuleFilter fIdentificationRule239 = null;
        static ImportIdentificationRuleFilter fIdentificationRule240 = null;
        /// <summary>
        /// Each numbered filter is its own variable, not an array element, so none can be reached
        /// by index or in a loop. Code that handles them as a sequence has to name every field it
        /// touches.
        /// </summary>
        static ImportIdentificationRuleFilter fIdentificationRule241 = null;
        static ImportIdentificationRuleFilter fIdentificationRule242 = null;
        static ImportIdentificationRuleFilter fIdentificationRule243 = null;
        static ImportIdentificationRuleFilter fIdentificationRule244 = null;
        static ImportIdentificationRuleFilter fIdentificationRule245 = null;
        static ImportIdentificationRuleFilter fIdentificationRule246 = null;
        static ImportIdentificationRuleFilter fIdentificationRule247 = null;
        static ImportIdentificationRuleFilter fIdentificationRule248 = null;
        static ImportIdentificationRuleFilter fIdentificationRule249 = null;
        static ImportIdentificationRuleFilter fIdentificationRule250 = null;
        static ImportIdentificationRuleFilter fIdentificationRule251 = null;
        static ImportIdentificationRuleFilter fIdentificationRule252 = null;
        static ImportIdentificationRuleFilter fIdentificationRule253 = null;
        static ImportIdentificationRuleFilter fIdentificationRule254 = null;
        static ImportIdentificationRuleFilter fIdentificationRule255 = null;
        static ImportIdentificationRuleFilter fIdentificationRule256 = null;
        static ImportIdentificationRuleFilter fIdentificationRule257 = null;
        static ImportIdentificationRuleFilter fIdentificationRule258 = null;
        static ImportIdentificationRuleFilter fIdentificationRule259 = null;
        static ImportIdentificationRuleFilter fIdentificationRule260 = null;
        static ImportIdentificationRuleFilter fIdentificationRule261 = null;
        static ImportIdentificationRuleFilter fIdentificationRule262 = null;
        static ImportIdentificationRuleFilter fIdentificationRule263 = null;
        static ImportIdentificationRuleFilter fIdentificationRule264 = null;
        static ImportIdentificationRuleFilter fIdentificationRule265 = null;
        static ImportIdentificationRuleFilter fIdentificationRule266 = null;
        static ImportIdentificationRuleFilter fIdentificationRule267 = null;
        static ImportIdentificationRuleFilter fIdentificationRule268 = null;
        static ImportIdentificationRuleFilter fIdentificationRule269 = null;
        static ImportIdentificationRuleFilter fIdentificationRule270 = null;
        static ImportIdentificationRuleFilter fIdentificationRule271 = null;
        static ImportIdentificationRuleFilter fIdentificationRule272 = null;
        static ImportIdentificationRuleFilter fIdentificationRule273 = null;
        static ImportIdentificationRuleFilter fIdentificationRule274 = null;
        static ImportIdentificationRuleFilter fIdentificationRule275 = null;
        static ImportIdentificationRuleFilter fIdentificationRule276 = null;
        static ImportIdentificationRuleFilter fIdentificationRule277 = null;
        static ImportIdentificationRuleFilter fIdentificationRule278 = null;
        static ImportIdentificationRuleFilter fIdentificationRule279 = null;
        /// <summary>
        /// fIdentificationRule280 is the last field and the 280th rule filter. That brings the
        /// static fields declared here to 418: 2 template dictionaries, 1 rules dictionary, 135
        /// conditions and 280 rule filters.
        /// </summary>
        static ImportIdentificationRuleFilter fIdentificationRule280 = null;
    }
}
