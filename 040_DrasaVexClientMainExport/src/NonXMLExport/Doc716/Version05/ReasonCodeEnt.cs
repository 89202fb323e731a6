namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    /// <summary> Класс "00X_ReasonCodeEnt" ("Reason for Closing FI's Relationship")
    ///     1 - Account closed by CDD measure decision of the informational exchange entity for other reasons
    ///     2 - Account closed by CDD measure decision of the informational exchange entity based on legislation or regulatory authority's requirements by applying CDD rules
    ///     3 - Account closed by CDD measure decision of the informational exchange entity (other FIs) based on quality control results
    ///     4 - Account closed by CDD measure decision of the informational exchange entity for higher risk jurisdiction, etc.
    ///     5 - Account closed by CDD measure decision of the informational exchange entity based on legislation or regulatory authority's requirements by applying simplified CDD rules
    ///     6 - Account closed by CDD measure decision of the informational exchange entity based on customer's information
    /// </summary>
    // 00X_ReasonCodeEnt
    public class ReasonCodeEnt : TextOnlyStringer { }

}
