/*
 * Declares export action and sender choices, file kinds, checker methods and the
 * IExportImplementer contract. An exporter reports per template whether it can export and how
 * checking is done, then exports or checks a DocSlot into a folder, filling an ExportedDocument.
 */
using System;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export
{
    public enum ExportAction
    {
        Export,
        Check
    }

    public enum ExportConcreteSenderType
    {
        None,
        ThisTaxpayer,
        MainOrg,
        Agent
    }

    /// <summary>
    /// Explicit values are not in declaration order (31, 23, 11, 21), so any conversion to or from
    /// int depends on these numbers, not on position.
    /// </summary>
    public enum ExportUniSenderType
    {
        None = 0,
        SenderIsAgentOrTaxpayer = 31,
        SenderIsMainOrgAgentOrOrTaxpayer = 23,
        SenderIsTaxpayer = 11,
        SenderIsMainOrgOrTaxpayer = 21
    }

    public enum FileType
    {
        None,
        MainFile,
        SubFile,
        Warrant,
        Attachment
    }

    public enum ExporterCheckMethod
    {
        CannotCheck,
        Custom,
        CheckExportedBySchema
    }

    public interface IExportImplementer
    {
        IExportImplementer CreateInstance();

        Boolean CanExport(int aTemplateNum);

        void ExportDocument(DocSlot aDoc, String aFolder, ExportingParams aParams,
            ExportedDocument aResult);

        /// <summary>
        /// CheckDocument takes the same four arguments as ExportDocument, so one doc, folder,
        /// params and result can be passed to both.
        /// </summary>
        ExporterCheckMethod GetCheckingMethod(int aTemplateNum);

        /// <summary>
        /// Может только бросить исключение или ничего не делать в случае успешной генерации
        /// </summary>
        void CheckDocument(DocSlot aDoc, String aFolder, ExportingParams aParams,
            ExportedDocument aResult);
    }

}
