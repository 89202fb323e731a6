namespace DrasaVex.Enums
{
    /// <summary>
    /// Severity of a check, import or export error. Callers compare levels as numbers, so the order
    /// runs from none to fatal. Names written by different forms for the same level are aliases.
    /// </summary>
    public enum ErrorLevel
    {
        None = 0,
        OK = None, NoError = None, Unknown = None,

        Info = 10,
        Information = Info, Note = Info, Message = Info, Notice = Info,

        Warning = 20,
        WARN = Warning, Minor = Warning, OnlyWarning = Warning, WarningLine = Warning, WarningForUser = Warning,
        B2Warning = Warning, ceWarning = Warning, ELWarning = Warning, Hard = Warning,
        /// <summary>A warning shown in red.</summary>
        WarningRed = 25,
        Important = WarningRed,

        Error = 30,
        error = Error, mlError = Error, ErrorLine = Error, WithoutServer = Error, CheckError = Error, RecordError = Error,
        FileError = Error, PlaceError = Error, Normal = Error, Plain = Error, ERR_OBV_FOLD = Error,
        /// <summary>Error of the tax service's technological control (format) rather than of the data.</summary>
        TechnologicalControl = 31,
        /// <summary>Error of another kind than the listed ones.</summary>
        Other = 32,
        /// <summary>A value is beyond the limits of its field.</summary>
        DataLimit = 33,
        /// <summary>Error found only with the server's check.</summary>
        WithServer = 35,
        /// <summary>Critical error that the user chose to ignore.</summary>
        CritIgnored = 37,

        Critical = 40,
        CriticalError = Critical, CritError = Critical, CriticalMistake = Critical, Severe = Critical, Major = Critical, mlCritical = Critical,
        /// <summary>Critical error that was corrected afterwards.</summary>
        CriticalFixed = 42,
        /// <summary>Critical error that affects the amounts.</summary>
        Impact1 = 44,
        /// <summary>Failure of the program itself, not of the data.</summary>
        SystemError = 47,

        Fatal = 50,
        fatal = Fatal, FatalError = Fatal, ErrorFatal = Fatal, Abort = Fatal, Exit = Fatal, Emergency = Fatal,
    }
}
