namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Main type of a licence tool. The comments give the matching old numbers, which differ from
    /// the values here.
    /// </summary>
    public enum SolvMainType
    {
        None = 0,               // Аналог 99-го: неявное средство, только Legacy-поведение

        Imns = 1,              // Аналог 0-го: ИМНС
        /// <summary>
        /// Members after Imns are implicit: Ind = 2, PermSystem = 3, Fuoks = 4, BigNds = 5,
        /// BigProfit = 6, Ofr = 7, Taxmon = 8. Inserting a member shifts all of these.
        /// </summary>
        Ind,                   // Аналог 12-го: ЗНИ
        PermSystem,            // Аналог 11-го: ЕРС
        Fuoks,                 // Аналог 7-го:  УФО (ЕГРЮЛ, ЕГРИП)
                               // 8-й тип не используется
        BigNds,                // Аналог 10-го: БольшойНДС
        BigProfit,             // 6-й тип не используется
        Ofr,                   // Аналог 4-го: ПС ЭД
        Taxmon,                // 11-й тип не используется
        // legacy licence kinds read by the old-licence adapter
        PBULServer = 100, PBULRent = 101, ConfigInstall = 102, Options = 103, OI2Next = 104,
        Unknown = None, MtUndef = None, Undefined = None, NONE = None,
        MtImns = Imns, MtInd = Ind, MtPermSystem = PermSystem, MtFuoks = Fuoks, MtBigNds = BigNds, MtBigProfit = BigProfit,
        MtOfr = Ofr, MtTaxmon = Taxmon, IndPfr = Ind, PermSys = PermSystem, NdsJur = BigNds, Profit = BigProfit,
        Institution = Imns, Individual = Ind, Extending = PermSystem, // only PermSystem licences are anchored to the database
        Professional = Ind, Payed = Ind, QueryStrings = Ind, // "сведения" per document limits (010 SolvMessages)
        // lists the licence storage pre-creates; no licence kind carries them
        Automation = 201, Stream_Card = 202, Stream_Extention = 203, Order_Payment = 204,
        // names the desktop client (020) uses
        BigDataNds = BigNds,
        Fatca = 1000,
        Nds = BigNds,
        RsvNdfl = 1001,
    }
}
