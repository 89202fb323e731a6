namespace DrasaVex.Domain.Enums
{
    public enum AttachedFileType
    {
        /// <summary>
        /// Values 20 to 30 are unused, and the workflow file kinds start at 31. New per-document
        /// kinds fit in the gap below 31.
        /// </summary>
        None = 0,
        Note = 1,
        Conclusion = 2,
        Statement = 3,
        FssXml = 4,
        FssHtml = 5,
        FssTicket = 6, 
        FssError = 7,
        NotesLinesBalance = 8,
        ReportChangesEquity = 9,
        ReportCashFlow = 10,
        ExplanLinesBalance=11,
        ReportCashMove = 12,
        NotesLinesFinResReport = 13,
        ExplanLinesFinResReport = 14,

        FssRequestResult = 15,
        ExplanatoryFile = 16,
        AuditReportFile = 17,
        FssRequestResultXml = 18,
        DocRawSnapshot = 19,

        /// <summary>
        /// Values 31 to 37 form a separate block from the form attachment kinds below 20.
        /// </summary>
        DeclarationFile = 31, //	Проект декларации с подписью бы (медленное чтение пачаками с маленьким фетчем)
        SignFile = 32, //	Подпись рук
        WorkflowFile = 33, //	Файлы внутреннего обмена для бух службы по документу (процесс сдачи отчетности)
        OtherWorkflowFile = 34, //	Файлы внутреннего обмена для других подразделений по документу (процесс сдачи отчетности)
        ScreenFile = 35, //	Общие файлы внутреннего обмена по работе с потоком отчетности (скриншоты, анкеты, инструкции и т.д.)
        AddDeclarationFile = 36, //	Файлы в которых может лежать только декларация. Не требует прав. Быстрый поиск.
        AttachedDocumentFile = 37, //Подписанные электнронные документы (УПД) с УКД в xml
        RawDataFile = DocRawSnapshot,
        FssResult = FssRequestResult, ParagraphPage = FssXml,
        // names the desktop client (020) uses
        Appendix = 1000,
        BankList = 1001,
        DigitalSign = 1002,
        Doc = 1003,
        DocTransaction = 1004,
        EMchd = 1005,
        EcpXml = 1006,
        ExceptionText = 1007,
        ExtraFile = 1008,
        FssTicketResponseEncrypted = 1009,
        FssXML = FssXml,
        OutcomingFssPacket = 1010,
        PrintForm = 1011,
        ReportData = 1012,
        StateHtml = 1013,
        XMLФайлДляПереносаВыходнойФормы = 1014,
        ОбразыПечатнойФормыВХТМЛ = 1015,
    }
}
