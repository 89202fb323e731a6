/*
 * Holds the fields and the Excel import dispatch of a DevExpress document editor form. A lazily
 * built static table maps integer form numbers to static handler methods. Each handler takes one
 * ExcelRepParams object and may ask the user to confirm, to choose an append or clear mode, or to
 * pick a layout. It then asks for one or more Excel files and hands the parameters to a
 * format-specific importer, usually with a dialog-initialisation callback. Before the importer
 * runs, the handler may fill the object's fileNames, splash, activeKey, binds and clearData
 * members. A handler returns null when the user backs out at any prompt, otherwise whatever the
 * importer returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Exchange.Excel.Books;
using DrasaVex.Client.Exchange.Excel.Books._2026.NDS;
using DrasaVex.Client.Exchange.Excel.EFS1;
using DrasaVex.Client.Exchange.Excel.Fatca739;
using DrasaVex.Client.Exchange.Excel.MGK;
using DrasaVex.Client.Exchange.Excel.NDS_752;
using DrasaVex.Client.Exchange.Excel.NDS_BigData.NDS_1084;
using DrasaVex.Client.Exchange.Excel.OESR_Template;
using DrasaVex.Client.Exchange.Excel.Templates.ENS1110355;
using DrasaVex.Client.Exchange.Excel.Templates.MGK;
using DrasaVex.Client.Exchange.Excel.Templates.Прослеживаемость;
using DrasaVex.Client.Exchange.Excel.Templates.UOKS.uoks1052;
using DrasaVex.Client.Exchange.Excel.Templates.UOKS.Uoks1052;
using DrasaVex.Client.Interface.Pfr;
using DrasaVex.Client.Main.Common.ExcelExchange;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Connector;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface.Excel;
using DrasaVex.Client.Main.Controller.Wrapper;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core;
using Prism.Commands;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    /// <summary>
    /// Класс формы редактирования документа
    /// </summary>
    public partial class FormDocument : XtraForm, IImportToEditorHost, IFormDocument, Module.Interface.DocEditor.IFormDocument2
    {
        /// <summary>
        /// Yes/no prompt text asking whether to export the calculation data to Excel.
        /// </summary>
        const string cQExpIno = @"Произвести выгрузку данных Расчета налогов с выплат иностранным организациям в Excel?";

        /// <summary>
        /// Буфер для переноса строк
        /// </summary>
        private const int BuffSize = 1000;


        /// <summary>
        /// Предустановки ОЭСР
        /// </summary>
        const int ОЭСР_СТАРТ = 100;

        const int ОЭСР_НОМИНАЛ = 500;

        const int ОЭСР_ПРОФ = 1000;

        const int ОЭСР_BigDta = 1000000000;

        #region Поля

        /// <summary>
        /// Поле, которое когда будет установлено в true -значит произойдет принудительное закрытие формы редактора докуемнта
        /// </summary>
        private bool _isForceClose = false;

        /// <summary>
        /// Класс для выполнения формирования документов
        /// </summary>
        private B2StandardReport _report;

        /// <summary>
        /// Класс для выполнения расчетов
        /// </summary>
        private B2Calculate _calc;

        /// <summary>
        /// Форма занята
        /// </summary>
        private bool _isFormBusy = false;

        /// <summary>
        /// Интерфейс
        /// </summary>
        private IPfrEditorSide _pfrEditorSide;

        /// <summary>
        /// Слот документа
        /// </summary>
        private DocSlot _docSlot;

        private DateTime _printInterval;

        /// <summary>
        /// Родительская форма
        /// </summary>
        private readonly IMainMenuForm _mainMenuForm;

        /// <summary>
        /// Документ был сохранен
        /// </summary>
        private bool _isSaved;

        /// <summary>
        /// Класс для привязки с отчетом
        /// </summary>
        private WReportBinding _repBindingWrapper;

        #endregion

        #region Команды кнопок

        /// <summary>
        /// Prism commands bound to toolbar actions; these take no argument.
        /// </summary>
        DelegateCommand _normDocCommand, _saveAndExitDocumentCommand,
            _exitDocumentCommand, _exportToExelTemplateCommand, _importFromUniInterfaceTableCommand, _exportToUniInterfaceTableCommand,
            _importFromInterfaceTableCommand, _crsFillTwoSheetCommand;
        /// <summary>
        /// Commands typed on bool? receive a nullable boolean argument when executed, unlike the
        /// parameterless commands around them.
        /// </summary>
        DelegateCommand<bool?> _turnDataCommand, _showThousandsSepCommand,
            _tabMultilineCommand, _minRowHeightCommand;
        DelegateCommand _attachFilesCommand, _saveDocumentCommand, _calculateDocumentCommand,
            _validateDocumentCommand, _sheetValidateDocumentCommand, _sheetXsdValidateDocumentCommand,
            _xsdValidateDocCommand,
            _checkByPoPdCommand;
        DelegateCommand _checkByGnivcTesterCommand;
        DelegateCommand
            _importExcelCommand,
            _importCrsAmountExcelCommand, _importCrsTintExcelCommand, _importCrsUpdateExcelCommand, _printDocumentCommand,
            _exportDocumentCommand, _exportExcelShortCommand,
            _ImportExcelDoc, _importExcelDocVisible;

        Cursor saveCursorImportExcel;

        utilsConnector _connector;

        #endregion

        #region Компоненты формы

        private System.ComponentModel.IContainer components;
        private SplashScreenManager splashScreenManager1;
        private SplashScreenManager splashScreenManager2;
        private SplitContainerControl splitContainerControl1;
        private BarManager barManager;
        private Bar bar1;
        private Bar bar3;
        private BarStaticItem barStaticItem3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarStaticItem sbiTaxPayerInnKpp;
        private BarStaticItem sbiStateAgencyOffice;
        private BarStaticItem sbiTaxPayerName;
        private BarButtonItem biSaveDocument;
        private BarButtonItem biPrintDocument;
        private BarButtonItem biCalculateDocument;
        private BarButtonItem biValidateDocument;
        private BarButtonItem biXsdValidateDocument;
        private BarButtonItem biMoveDocumentData;
        private BarCheckItem biTurnData;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private BarButtonItem biFind;
        private BarButtonItem biAddRow;
        private BarButtonItem biDeleteRow;
        private BarStaticItem sbiDocumentUnit;
        private BarButtonItem biFindNext;
        private BarSubItem biClear;
        private BarButtonItem biClearRow;
        private BarButtonItem biClearColumn;
        private BarButtonItem biClearPage;
        private BarButtonItem biClearCalCells;
        private BarButtonItem biClearDocument;
        private BarCheckItem biShowThousandsSep;
        private BarCheckItem ciHorizontal;
        private BarCheckItem ciVertical;
        private BarCheckItem ciOnlyData;
        private BarCheckItem ciIncludeCalc;
        private BarToggleSwitchItem barToggleSwitchItem1;
        private BarButtonItem biMoveUtochDocumentData;
        private BarSubItem barDebug;
        private BarButtonItem barButtonItem1;
        private BarCheckItem biMinRowHeight;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem biCheckByPoPd;
        private BarCheckItem biTabMultiLine;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarStaticItem barFilter;
        private BarButtonItem bbiGnivcTester;
        private BarButtonItem biTestXml;

        #endregion


        #region ***

        /// <summary>
        /// Returns true only when the user presses Yes. A null or empty q falls back to the default
        /// warning that existing document data will be deleted before the Excel import, so
        /// execImport739 passing "" gets that default.
        /// </summary>
        private static bool firstQuestionYes(string q = "")
        {
            return DialogResult.Yes == MDialog((!string.IsNullOrEmpty(q)) ? q
                : "Внимание! Перед процедурой импорта из файла Excel, данные, находящиеся в документе будут удалены. Продолжить?",
                "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Thin wrapper over MessageBox.Show that puts a fixed caption in place of a null or empty
        /// caption and defaults to an OK button with the Asterisk icon.
        /// </summary>
        private static DialogResult MDialog(string message, string caption = "",
            MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Asterisk)
        {
            return MessageBox.Show(message, string.IsNullOrEmpty(caption) ? "Баланс-2Н" : caption, buttons, icon);
        }

        #endregion
        #region   Импорт из EXCEL


        DelegateCommand _exportExcelPattern, _importExcelPattern, _exportExcelCommand;

        DelegateCommand _moveUtochDocumentDataCommand, _moveDocumentDataCommand, _importFromTxtCommand,
            _importFromXmlCommand, _importFromManyXmlCommand, _importNdsBranchesXmlCommand,
            _rawImportToDocCommand, _rawExportDocCommand, _importFromExcelConnectorCommand, _pilotExportToXmlCommand;

        #region Функции выполнения импорта

        /// <summary>
        /// Dispatch table from form number to import handler; several numbers share one handler,
        /// for example execImportBook serves 597, 598, 801, 802, 1042 and more. Each handler
        /// returns null on user cancellation and otherwise the importer's own bool? result.
        /// </summary>
        static Dictionary<int, Func<ExcelRepParams, bool?>> importExcelTemplate
        {
            get
            {
                // Built on first access only, and every later get returns the same dictionary. The
                // collection initializer calls Add, so a duplicated key would throw
                // ArgumentException on that first access; a new entry needs a key not already
                // listed.
                if (_importExcelTemplate == null)
                {
                    _importExcelTemplate = new Dictionary<int, Func<ExcelRepParams, bool?>>
                    {
                        {867,execImport1169011}, {868,execImport1169010},{907,execImport1169009}, {939,execImport1184054},
                        {945, execImport1110355}, {997, execImport1110355}, {597, execImportBook}, {598, execImportBook}, {801, execImportBook},
                        {802,execImportBook}, {803, execImportBook2}, {1089, execImportBook2}, {1042, execImportBook}, {1043, execImportBook},
                        {1039, execImportMGK}, {727, execImportMGK}, {728, execImportMGK}, {739, execImport739}, {716, execImportCRS}, {777, execImportCRS},
                        {784, execImportUOKS}, {968,execImportEFS2}, {1052, execImportUOKS_1052}, {989, execImport_KND1151056}, {990, execImport_KND1151056},
                        {1077,execImport_KND1151056}, {1078,execImport_KND1151056}, {1085,execImportBook}, {1086,execImportBook},
                        {1087,execImportBook}, {1088,execImportBook}, {1083,execImportNDS}, {1084, execImportNDS}
                    };

                    bool re = B2LocalContext.IsDebug;
                }
                return _importExcelTemplate;
            }
        }

        /// <summary>
        /// Прослеживаемость
        /// </summary>
        static bool? execImport1169011(ExcelRepParams Rp)
        {
            // Two gates precede the import: the section-specific confirmation, then the file
            // dialog that fills Rp.fileNames through its out parameter. Declining either returns
            // null and leaves the document untouched.
            if (firstQuestionYes(q: "Внимание! Перед процедурой импорта из файла Excel, данные, находящиеся в разделе \"Уведомление об имеющихся остатках товаров\" будут удалены. Продолжить?"))
            {
                if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
                {
                    return Import1169011.execImport(Rp);
                }
            }
            return null;
        }

        /// <summary>
        /// Same confirm-then-pick pattern as execImport1169011; only the section named in the
        /// prompt and the importer class differ.
        /// </summary>
        static bool? execImport1169010(ExcelRepParams Rp)
        {
            if (firstQuestionYes("Внимание! Перед процедурой импорта из файла Excel, данные, находящиеся в разделе \"Отчет об операциях\" будут удалены. Продолжить?"))
            {
                if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
                {
                    return Import1169010.execImport(Rp);
                }
            }
            return null;
        }

        /// <summary>
        /// Same confirm-then-pick pattern, delegating to Import1184054 after the user accepts and
        /// picks a file.
        /// </summary>
        static bool? execImport1184054(ExcelRepParams Rp)
        {
            if (firstQuestionYes("Внимание! Перед процедурой импорта из файла Excel, данные, находящиеся в разделе \"Уведомление о вывозе товаров\" будут удалены. Продолжить?"))
            {
                if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
                {
                    return Import1184054.execImport(Rp);
                }
            }
            return null;
        }

        /// <summary>
        /// Same confirm-then-pick pattern, delegating to Import1169009.
        /// </summary>
        static bool? execImport1169009(ExcelRepParams Rp)
        {
            if (firstQuestionYes("Внимание! Перед процедурой импорта из файла Excel, данные, находящиеся в разделе \"Уведомление о перемещении товаров\" будут удалены. Продолжить?"))
            {
                if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
                {
                    return Import1169009.execImport(Rp);
                }
            }
            return null;
        }

        private static bool? execImport_KND1151056(ExcelRepParams Rp)
        {
            // Stays null unless the user both confirms and selects a file.
            bool? ret = null;

            // Chooses which section list the prompt names. For example, docFormNum "1077" with
            // periodStart in October or later gives true and adds section 3.4, while "989" gives
            // false for any month. int.Parse throws FormatException if docFormNum is not numeric.
            bool f2022 = int.Parse(Rp.docFormNum) > 1000 && Rp.periodStart.Month >= 10;

            string cSections = f2022 ? "3.1, 3.2, 3.3, 3.4, 4.1 и 4.2" : "3.1, 3.2, 3.3, 4.1 и 4.2";
            if (firstQuestionYes(q: $"Внимание! Перед процедурой импорта из файла Excel, " +
                $"данные, находящиеся в разделах {cSections} будут удалены. Продолжить?"))
            {
                if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
                {
                    // The splash wrapper over the active child form is created only after a file
                    // was chosen, so a cancelled dialog shows no splash.
                    Rp.splash = new envelopSplash(Rp.mainMenuForm.ActiveChildForm, false);

                    ret = DrasaVex.Client.Exchange.Excel.Templates.KND1151056.CommonImport1151056.execImport(Rp);
                }
            }
            return ret;
        }


        static bool? execImport1110355(ExcelRepParams Rp)
        {
            bool? ret = null;
            // Asks whether to continue and, through the callback, stores the user's
            // clear-or-append choice in Rp.clearData before any file is chosen. The import
            // proceeds only when the dialog returns true.
            if (ExcelDialogs.fmDataAppendMode.continueImportAndSetClearData((b =>
            {
                Rp.clearData = b;
                return;
            })))
            {
                // Uses the multi-file dialog, so Rp.fileNames may hold several workbooks for this
                // format.
                if (ExcelDialogs.excelDialogs.SelectExcelFiles(out Rp.fileNames))
                {

                    // Passes two dialog callbacks along with the parameters: one used when a
                    // workbook is found not valid, one that presents exchange errors.
                    ret = Import1110355
                        .execImport(
                            Rp,
                            ExcelDialogs.fmExcelLoadIfNoValid.whenExcelNoValid,
                            ExcelDialogs.fmExcelExchangeErrors.execErrors);
                }
            }
            return ret;
        }

        private static bool? execImportMGK(ExcelRepParams Rp)
        {
            // Parsed before the file dialog, so a non-numeric docFormNum throws even if the user
            // would have cancelled.
            int docFormNum = int.Parse(Rp.docFormNum);

            // No confirmation prompt here; the file is picked first and the form number then
            // selects importer and dialog.
            if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
            {
                // 1039 uses its own cash-flow importer and dialog. 727 uses MGK with
                // excelDialogMGK, and any other number (728 in the table) uses MGK with
                // excelDialogMGK2.
                if (1039 == docFormNum)
                {
                    return MgkCashFlow_1112552.execImport(Rp, DrasaVex.Client.Main.Controller.UserInterface.Excel.excelDialogMGK_1039.initByExcelForm);
                }

                return (727 == docFormNum) ? MGK.execImport(Rp, DrasaVex.Client.Main.Controller.UserInterface.Excel.excelDialogMGK.initByExcelForm)
                    : MGK.execImport(Rp, DrasaVex.Client.Main.Controller.UserInterface.Excel.excelDialogMGK2.initByExcelForm);
            }

            return null;
        }

        private static bool? execImportEFS2(ExcelRepParams Rp)
        {
            // Single-file import with no confirmation or splash, using the ExcelBook dialog
            // initialiser.
            if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
            {

                return ImportEFS1.execImport(Rp,
                    DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs.ExcelBook.initByExcelForm);
            }

            return null;
        }

        private static bool? execImportBook(ExcelRepParams Rp)
        {
            // Shared by many form numbers in the table; the importer and the tabbed-book dialog
            // are the same for all of them, and the form itself is carried in Rp.
            if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
            {
                Rp.splash = new envelopSplash(Rp.mainMenuForm.ActiveChildForm, false);

                return Books.execImport(Rp,
                    DrasaVex.Client.Main.Controller.UserInterface.Excel.ExcelBookTabbed.initByExcelForm);
            }

            return null;
        }



        private static bool? execImportNDS(ExcelRepParams Rp)
        {
            if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
            {

                Rp.splash = new envelopSplash(Rp.mainMenuForm.ActiveChildForm, false);
                // Compares strings, so docFormNum must be exactly "1083" or "1084" to match; any
                // other value, including "01083", falls through to nds752.
                if ((1083).ToString() == Rp.docFormNum)
                {
                    return NDS_1083.execImport(Rp,
                    DrasaVex.Client.Main.Controller.UserInterface.Excel.ExcelBookTabbed.initByExcelForm);
                }
                if ((1084).ToString() == Rp.docFormNum)
                {
                    return nds1084.execImport(Rp,
                    DrasaVex.Client.Main.Controller.UserInterface.Excel.ExcelBookTabbed.initByExcelForm);
                }

                return nds752.execImport(Rp,
                    DrasaVex.Client.Main.Controller.UserInterface.Excel.ExcelBookTabbed.initByExcelForm);
            }

            return null;
        }

        private static bool? execImportBook2(ExcelRepParams Rp)
        {

            // Two fixed sheet-to-template bindings: the sheet for issued invoices maps to one key
            // template, the sheet for received invoices to the other.
            IList<ExcelSheetTemplateBind> lKeyTemplates = new List<ExcelSheetTemplateBind>
            {
                new ExcelSheetTemplateBind{ ExcelSheetName="Часть 1. Выставленные счета-фактуры", KeyTemplate="140000000000"},
                new ExcelSheetTemplateBind{ ExcelSheetName="Часть 2. Полученные счета-фактуры", KeyTemplate="150000000000"},
            };

            // Rp.activePart must be non-null here or a NullReferenceException is thrown. These
            // changes to activeKey and binds happen before the file dialog, so they persist in Rp
            // even when the user cancels.
            Rp.activeKey = Rp.activePart.KeyTemplate;
            // Clearing first makes the two fixed bindings the only ones the importer sees, rather
            // than adding them to earlier entries.
            Rp.binds.Clear();

            // ForEach comes from an IEnumerable extension brought in by the ObjectBuilder2 using,
            // since IList<T> has no ForEach of its own.
            lKeyTemplates.ForEach(f =>
            {
                Rp.binds.Add(f);
            });

            if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
            {
                return Books.execImport(Rp,
                    DrasaVex.Client.Main.Controller.UserInterface.Excel.ExcelBookTabbed2.initByExcelForm);
            }

            return null;
        }

        /// <summary>
        /// Компонент ОЭСР
        /// </summary>
        private static bool? execImportCRS(ExcelRepParams Rp)
        {
            // Picks one file, attaches a splash over the active child form, then imports with the
            // excelOESR dialog initialiser.
            if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
            {
                Rp.splash = new envelopSplash(Rp.mainMenuForm.ActiveChildForm, false);

                return ImportOESR.execImport(Rp,
                    DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs.excelOESR.initByExcelForm);
            }

            return null;
        }

        private static bool? execImport739(ExcelRepParams Rp)
        {
            // An empty argument makes firstQuestionYes show its default data-deletion warning.
            if (firstQuestionYes(""))
            {
                if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
                {
                    Rp.splash = new envelopSplash(Rp.mainMenuForm.ActiveChildForm, false);

                    // Fixed active key for this format, set before the importer runs.
                    Rp.activeKey = "01";

                    // canProceedImport739 is handed to the importer as a yes/no callback that
                    // receives the current ExcelRepParams.
                    return Fatca739.execImport(Rp, canProceedImport739);
                }
            }

            return null;
        }




        /// <summary>
        /// With no error messages it returns true without prompting. Otherwise it shows only the
        /// first message followed by "Continue?" and returns true only on Yes, so later messages in
        /// the list are not displayed.
        /// </summary>
        private static bool canProceedImport739(ExcelRepParams erp)
        {
            if (erp.errorMessages.Any())
            {
                return DialogResult.Yes == XtraMessageBox.Show(erp.errorMessages.First() + "\nПродолжить?",
                    "Предупреждение",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation);
            }

            return true;
        }

        /// <summary>
        /// УОКС 1052
        /// </summary>
        private static bool? execImportUOKS_1052(ExcelRepParams Rp)
        {
            // The layout selector returns -1 when the user cancels; that skips the file dialog and
            // returns null.
            var v = excelExchangeSelectorUOKS.select(
                Rp.mainMenuForm.ActiveChildForm
                );
            if (-1 != v)
            {
                if (ExcelDialogs.excelDialogs.SelectExcelFile(out Rp.fileNames))
                {

                    // Value 1 imports through ImportUoks_1052_2 with the ExcelBook dialog, and 2
                    // through ImportUoks_1052 with the UOKS dialog. Any other value leaves the
                    // switch and the method returns null even though a file was already picked.
                    switch (v)
                    {

                        case 1:
                            return ImportUoks_1052_2.execImport(Rp,
                                    DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs.ExcelBook.initByExcelForm);


                        case 2:

                            return ImportUoks_1052.execImport(Rp,
                                    DrasaVex.Client.Main.Controller.UserInterface.Excel.ExcelDialogUOKS.initByExcelForm);



                    }
                }
            }
            // Reached on cancellation at either prompt or on an unhandled selector value.
            return null;
        }
        #endregion
        #endregion


    }

}
