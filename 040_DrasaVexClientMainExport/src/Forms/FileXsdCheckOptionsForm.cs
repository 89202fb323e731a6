/*
 * Shows a dialog that collects an XML file path and where its XSD schema comes from (automatic
 * detection, the program's schema folder, or a user-chosen file), checks the choice, and returns
 * it as TData, or null when not confirmed. Execute creates and disposes the form around
 * IntExecute, which restores the saved source choice, sets control enabled state, shows the dialog
 * and, on OK, assembles the result and stores the source. The OK button runs ValidateForm, which
 * for automatic detection recognizes the schema and keeps its resolved path in fRecognizedSchema
 * for the later AssembleValues call. RefreshControls goes through fRefreshing.DoAction, and
 * Suspend/Unsuspend pairs bracket the code that sets the radio buttons.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.Forms
{
    internal partial class FileXsdCheckOptionsForm:XtraForm
    {
        /// <summary>
        /// Result of the dialog: FileName is the trimmed XML path, and SchemaFile holds the schema
        /// path matching Source (recognized, program-folder or custom).
        /// </summary>
        internal class TData
        {
            public String             FileName;
            public EnXsdCheckSource   Source;
            public String             SchemaFile;
        }

        /// <summary>
        /// Serves both as the form's Name and as the key under which dialog settings are read and
        /// written.
        /// </summary>
        private const String             cFormName = "FileXsdCheckOptionsForm";
        private const String             cStdTitle = "Форматно-логический контроль";
        private readonly SuspendableAction fRefreshing;
        /// <summary>
        /// Set only by ValidateForm after a successful auto-detection and cleared at its start, so
        /// the AssembleValues call inside validation sees null, while the call in IntExecute after
        /// OK sees the validated path.
        /// </summary>
        private String                   fRecognizedSchema;

        public static TData Execute()
        {
            return OiDialogs.ExecuteDialogSafe(delegate()
                                               {
                                                   using (FileXsdCheckOptionsForm dForm = new FileXsdCheckOptionsForm())
                                                   { return dForm.IntExecute(); }
                                               }
                                              );
        }

        /// <summary>
        /// Restoring the source before RefreshControls makes the enabled state of the schema edits
        /// match the restored radio button.
        /// </summary>
        private TData IntExecute()
        {
            RestorePersistent();
            DistributeValues();
            RefreshControls();
            DialogResult dResult = ShowDialog();
            if (dResult == DialogResult.OK)
            {
                TData dData = AssembleValues();
                // Only the schema source is persisted; the XML and schema paths are not stored
                // between runs.
                StorePersistent();
                return dData;
            }
            return null;
        }

        private FileXsdCheckOptionsForm()
        {
            // The action is created before InitializeComponent because the CheckedChanged handlers
            // wired there call RefreshControls, which dereferences fRefreshing.
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        private void StorePersistent()
        {
            using (SettingsStorage dStorage = SettingsStorage.DialogSettings(cFormName))
            {
                dStorage.SetEnum("Source", GetSource());
            }
        }

        private void RestorePersistent()
        {
            fRefreshing.Suspend();
            using (SettingsStorage dStorage = SettingsStorage.DialogSettings(cFormName))
            {
                // AutoDetect is the fallback when nothing is stored; SetSource assigns all three
                // radio buttons, so any other value leaves them all unchecked.
                SetSource(dStorage.GetEnum("Source", EnXsdCheckSource.AutoDetect));
            }
            fRefreshing.Unsuspend();
        }

        private void DistributeValues()
        {
            fRefreshing.Suspend();
            fRefreshing.Unsuspend();
        }

        private TData AssembleValues()
        {
            TData dData = new TData();
            dData.FileName = theFileName.Text.XTrim();
            dData.Source = GetSource();
            if (dData.Source == EnXsdCheckSource.AutoDetect)
            {
                dData.SchemaFile = fRecognizedSchema;
            }
            else if (dData.Source == EnXsdCheckSource.CustomFile)
            {
                dData.SchemaFile = theCustomSchema.Text.XTrim();
            }
            else if (dData.Source == EnXsdCheckSource.ProgramStorage)
            {
                dData.SchemaFile = theProgramSchema.Text.XTrim();
                // A schema picked from the program storage is resolved against the schema files
                // folder, the same step ValidateForm applies to an auto-detected name, so the
                // later File.Exists check works on the resolved path.
                dData.SchemaFile = TemplateProvider.GetSchemaFilesFolder().AddFolderToFileNameIfAnsent(dData.SchemaFile);
            }
            return dData;
        }

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
            EnXsdCheckSource dSource = GetSource();
            // Each edit and browse pair is enabled only for its own source; AutoDetect and None
            // disable both pairs.
            theProgramSchema.Enabled = dSource == EnXsdCheckSource.ProgramStorage;
            theBrowseProgramSchema.Enabled = dSource == EnXsdCheckSource.ProgramStorage;
            theCustomSchema.Enabled = dSource == EnXsdCheckSource.CustomFile;
            theBrowseCustomSchema.Enabled = dSource == EnXsdCheckSource.CustomFile;
        }

        private EnXsdCheckSource GetSource()
        {
            // Checked in fixed order; None is returned when no radio button is checked, which
            // ValidateForm reports as an error.
            if (theIsAuto.Checked)
            { return EnXsdCheckSource.AutoDetect; }
            if (theIsProgram.Checked)
            { return EnXsdCheckSource.ProgramStorage; }
            if (theIsCustom.Checked)
            { return EnXsdCheckSource.CustomFile; }
            return EnXsdCheckSource.None;
        }

        private void SetSource(EnXsdCheckSource aValue)
        {
            theIsAuto.Checked = aValue == EnXsdCheckSource.AutoDetect;
            theIsProgram.Checked = aValue == EnXsdCheckSource.ProgramStorage;
            theIsCustom.Checked = aValue == EnXsdCheckSource.CustomFile;
        }

        private void theOK_Click(object sender, EventArgs e)
        {
            // theOK has no DialogResult in the designer, so the form stays open when validation
            // fails and closes with OK only when it passes.
            if (ValidateForm())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private Boolean ValidateForm()
        {
            // Cleared before AssembleValues so a stale path from an earlier OK attempt cannot be
            // returned if the source changed.
            fRecognizedSchema = null;
            TData dData = AssembleValues();
            // Checks run in order: XML path present, XML file exists, then the source-specific
            // schema checks; the first failure shows a message and keeps the dialog open.
            if (dData.FileName.IsNullOrEmpty())
            {
                OiDialogs.ErrorMsgBox("Необходимо указать проверяемый файл.", cStdTitle);
                return false;
            }
            if (!File.Exists(dData.FileName))
            {
                OiDialogs.ErrorMsgBox("Файл " + dData.FileName + " не найден.", cStdTitle);
                return false;
            }
            if (dData.Source == EnXsdCheckSource.CustomFile)
            {
                if (dData.SchemaFile.IsNullOrEmpty())
                {
                    OiDialogs.ErrorMsgBox("Не указана xsd-схема, при помощи которой следует проверять файл.", cStdTitle);
                    return false;
                }
                if (!File.Exists(dData.SchemaFile))
                {
                    OiDialogs.ErrorMsgBox("Файл схемы " + dData.SchemaFile + " не найден.", cStdTitle);
                    return false;
                }
            }
            else if (dData.Source == EnXsdCheckSource.ProgramStorage)
            {
                if (dData.SchemaFile.IsNullOrEmpty())
                {
                    OiDialogs.ErrorMsgBox("Не указана xsd-схема, при помощи которой следует проверять файл.", cStdTitle);
                    return false;
                }
                if (!File.Exists(dData.SchemaFile))
                {
                    OiDialogs.ErrorMsgBox("Файл схемы " + dData.SchemaFile + " не найден.", cStdTitle);
                    return false;
                }
            }
            else if (dData.Source == EnXsdCheckSource.AutoDetect)
            {
                // Automatic detection happens here, at confirmation time, not when the file is
                // chosen; a null or empty result means the format was not recognized.
                String dSchema = RecognizeFileSchema();
                if (dSchema.IsNullOrEmpty())
                {
                    OiDialogs.ErrorMsgBox("Не удалось распознать формат файла.\r\n\r\nАвтоматическое определение xsd-схемы невозможно, необходимо указать её вручную.", cStdTitle);
                    return false;
                }
                // The recognized schema name is combined with the program's schema folder and must
                // exist there before it is accepted.
                dSchema = TemplateProvider.GetSchemaFilesFolder().AddFolderToFileNameIfAnsent(dSchema);
                if (!File.Exists(dSchema))
                {
                    OiDialogs.ErrorMsgBox("Формат файла распознан, однако файл xsd-схемы " + dSchema + " не найден в ожидаемом месте.", cStdTitle);
                    return false;
                }
                fRecognizedSchema = dSchema;
            }
            else
            {
                OiDialogs.ErrorMsgBox("Не указано, откуда брать xsd-схему для проверки.", cStdTitle);
                return false;
            }
            return true;
        }

        private void theBrowseFileName_Click(object sender, EventArgs e)
        {
            // "ImportFolder" is passed as the folder key for this file prompt; an empty answer
            // leaves the current path unchanged.
            String dFileName = OiDialogs.AskFileNameForOpening("Укажите xml-файл для проверки", "XML-файлы (*.xml)|*.xml|Все файлы|*.*", null, "ImportFolder", this, null);
            if (dFileName.NotNullOrEmpty())
            { theFileName.Text = dFileName; }
        }

        private void theBrowseProgramSchema_Click(object sender, EventArgs e)
        {
            // The filter is derived from the current XML file name, so choosing the XML file first
            // narrows the offered schemas.
            String dMask = BuildMaskPromptForSchema(theFileName.Text);
            String dFileName = OiDialogs.AskFileNameForOpening("Укажите файл xsd-схемы для проверки", dMask, null, null, this, TemplateProvider.GetSchemaFilesFolder());
            if (dFileName.NotNullOrEmpty())
            { theProgramSchema.Text = dFileName; }
        }

        private void theBrowseCustomSchema_Click(object sender, EventArgs e)
        {
            String dMask = BuildMaskPromptForSchema(theFileName.Text);
            // Unlike the program-storage browse, this one passes "XsdFolder" and starts from c:\
            // rather than the schema folder.
            String dFileName = OiDialogs.AskFileNameForOpening("Укажите файл xsd-схемы для проверки", dMask, null, "XsdFolder", this, @"c:\");
            if (dFileName.NotNullOrEmpty())
            { theCustomSchema.Text = dFileName; }
        }

        private void theIsAuto_CheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked button triggers a refresh; the unchecked button's event is
            // ignored, since the refresh reads all three buttons anyway.
            if (theIsAuto.Checked)
            { RefreshControls(); }
        }

        private void theIsProgram_CheckedChanged(object sender, EventArgs e)
        {
            if (theIsProgram.Checked)
            { RefreshControls(); }
        }

        private void theIsCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (theIsCustom.Checked)
            { RefreshControls(); }
        }

        /// <summary>
        /// Builds an open-file filter: with an empty name or no derived mask it is just XSD files
        /// plus all files; otherwise a "suitable schemas" entry for the mask comes first, e.g. mask
        /// M gives "Подходящие схемы (M)|M|" followed by the plain filter.
        /// </summary>
        private String BuildMaskPromptForSchema(String aMainFileName)
        {
            String dAllFilesMask = "XSD-файлы (*.xsd)|*.xsd|Все файлы|*.*";
            aMainFileName = aMainFileName.XTrim();
            if (aMainFileName.IsNullOrEmpty())
            { return dAllFilesMask; }
            String dSchemaMask = GetSchemaMaskByFileName(aMainFileName);
            if (dSchemaMask.IsNullOrEmpty())
            { return dAllFilesMask; }

            return "Подходящие схемы (" + dSchemaMask + ")|" + dSchemaMask + "|" + dAllFilesMask;
        }

        private static String GetSchemaMaskByFileName(String aFileName)
        {
            if (aFileName.IsNullOrEmpty())
            { return null; }
            // Only the name with extension is examined, uppercased so prefix matching ignores
            // case.
            String dFile = aFileName.SplitFileName(EnSplitFilePart.NameAndExt);
            if (dFile.IsNullOrEmpty())
            { return null; }
            dFile = dFile.XToUpperInvariant();

            // Names of 10 characters or fewer yield no mask.
            if (dFile.XLength() <= 10)
            { return null; }

            Int32 dPartsCount = 0;
            // The listed three-letter prefixes select a count of 4 and the CRS_ prefix selects 5;
            // any other prefix leaves the count at 0 and no mask is produced.
            switch (dFile.Left(3).Denull())
            {
                case "FR_":
                case "IU_":
                case "KO_":
                case "NO_":
                case "NP_":
                case "ON_":
                case "SR_":
                case "UT_":
                case "VO_":
                case "AK_":
                    { dPartsCount = 4; break; }
                default:
                    {
                        switch (dFile.Left(4).Denull())
                        {
                            case "CRS_":
                                { dPartsCount = 5; break; }
                        }
                        break;
                    }
            }
            if (dPartsCount <= 0)
            { return null; }

            // The count is passed to XIndexOf with '_'; a result of zero or less yields no mask,
            // otherwise the name up to that index plus "_*.xsd" becomes the mask.
            Int32 dIndex = dFile.XIndexOf('_', dPartsCount);
            if (dIndex <= 0)
            { return null; }

            String dMask = dFile.Left(dIndex) + "_*.xsd";

            return dMask;
        }

        private String RecognizeFileSchema()
        {
            String dFileName = theFileName.Text.XTrim();
            // A negative length (the -1 passed as default) returns null, which ValidateForm
            // reports as an unrecognized format.
            Int64 dLength = dFileName.SafeFileLength(-1L);
            if (dLength < 0L)
            { return null; }

            String dSchema = null;
            // The first argument is true only for files longer than 1,000,000 bytes; the schema is
            // captured by the delegate and read after ExecuteForMany returns.
            ProgressManager.ExecuteForMany
            (
                dLength > 1000000,
                delegate (IProgressBlock x)
                {
                    dSchema = DoRecognizeFileSchema(x, dFileName);
                },
                "Идет распознавание формата файла...",
                null,
                false
            );

            return dSchema;
        }

        private String DoRecognizeFileSchema(IProgressBlock aProgress, String aFileName)
        {
            // A null recognition result gives null, otherwise the schema name the recognizer
            // reports, which the caller still resolves against the schema folder.
            Recognizing.RecognizedData dData = Recognizing.Recognizer.RecognizeFile(aFileName);
            if (dData == null)
            { return null; }
            return dData.Schema;
        }
    }
}
