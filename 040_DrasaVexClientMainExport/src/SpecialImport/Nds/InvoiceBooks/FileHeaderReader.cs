/*
 * Reads only the header of an invoice-journal XML file: a SAX model visits the root "Файл" element
 * and copies its identifier, version, file count and file number attributes, then takes КНД from
 * the "Документ" element and throws a private exception to stop scanning. ReadHeader builds the
 * reader and runs it. Run swallows that stop signal and keeps aggregated XML error text in
 * LastError. A missing file also sets LastError, leaving the other fields at their defaults.
 */
using System;
using System.IO;
using DrasaVex.CoreLib.Xml;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.InvoiceBooks {

/// <summary>
/// Читает заголовок файла журналов выставленных и полученных счетов-фактур.
/// </summary>
internal class FileHeaderReader
{
    #region Public fields
    /// <summary>
    /// Null after a successful read; otherwise holds the missing-file message or the aggregated XML
    /// error text.
    /// </summary>
    public string LastError;
    public string FileId;
    public string SrcFileId;
    public string FirstFileId;
    public int FilesCount;
    public int FileNum;
    public string FormVersion;
    public string Knd;
    #endregion

    #region Fields
    private string fFileName;
    #endregion

    #region Public methods
    public static FileHeaderReader ReadHeader(string aFileName)
    {
        FileHeaderReader Result = new FileHeaderReader(aFileName);
        Result.Run();
        return Result;
    }
    #endregion

    #region Internals
    private FileHeaderReader(string aFileName)
    {
        this.fFileName = aFileName;
    }

    private void Run()
    {
        // RecognizeException is the normal early exit after the header, so it is caught silently;
        // OiAggregatedException supplies the message kept as the error.
        try
        {
            Action AAction = () => 
                IntRun();
            Stuff.AggregateXmlFileReadErrors(AAction);
        }
        catch (RecognizeException) {}
        catch (OiAggregatedException AXmlException)
        {
            LastError = AXmlException.Message;
        }
    }

    private void IntRun()
    {
        if (!File.Exists(fFileName)) {
            LastError = "Файл " + fFileName + " не найден.";
            return;
        }
        using (XmlScanner AScanner = XmlScanner.Create(fFileName, XmlScanner.GetRegularSettings()))
        {
            AScanner.FileSizeThreshold = 10240;
            SaxRunner ARunner = new SaxRunner();
            SaxModel AModel = GetModel();
            ARunner.Run(AScanner, AModel);
        }
    }

    private SaxModel GetModel()
    {
        return new SaxModel
        {
            Root = new SaxModelNode("Файл", N_File)
            {
                new SaxModelNode("Документ", N_Document)
            }
        };
    }

    private void N_File(SaxModelContext x)
    {
        FileId = x.StringAttribute("ИдФайл", "");
        SrcFileId = x.StringAttribute("ИдФайлИсх", "");
        FirstFileId = x.StringAttribute("ИдФайлПерв", "");
        FormVersion = x.StringAttribute("ВерсФорм", "");
        // Absent count or number attributes read as 0, and absent string attributes as an empty
        // string.
        FilesCount = x.IntAttribute("КолФайл", 0);
        FileNum = x.IntAttribute("НомФайл", 0);
    }

    private void N_Document(SaxModelContext x)
    {
        Knd = x.StringAttribute("КНД", "");
        // Throwing here ends the SAX run right after the header, so the rest of the file is never
        // scanned; passing null marks the read as successful.
        BreakTheRun(null);
    }

    private void BreakTheRun(string aErrorMessage)
    {
        LastError = aErrorMessage;
        throw new RecognizeException();
    }
    #endregion

    #region Inner classes
    private class RecognizeException : Exception {}
    #endregion
}

}
