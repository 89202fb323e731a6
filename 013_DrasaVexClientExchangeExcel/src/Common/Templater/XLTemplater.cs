/*
 * Builds a new .xlsx file from an .xlsx template. The template is opened read-only and a
 * destination package is created. Property parts, workbook XML, worksheets and their related
 * parts, styles, theme, shared strings and external links are then copied across under the
 * template's relationship ids, so references inside the copied XML still resolve. Each worksheet
 * gets a dataWriter registered in the shared data object; after the styles are wired up, its
 * insertData runs and each registered writer gets WriteOther. exec() drives the run inside two
 * using blocks, so srcXL and dstXL are usable only during that call. The static cs and cs2 helpers
 * build cellStyle column descriptions whose alignment, wrapping and date mask default from the
 * data type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.IO;

using NLog;
using Ap = DocumentFormat.OpenXml.ExtendedProperties;
using d = DocumentFormat.OpenXml.Drawing;

using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Exchange.Excel.Common.Templater
{
    public class XLTemplater
    {
        /// <summary>
        /// Shared export state: exec(pb) stores the progress block in it, createWorkBoock registers
        /// one writer per worksheet through AddWriter, and after the styles are in place its
        /// insertData and each writer's WriteOther are run.
        /// </summary>
        protected SharedData data;
        //
        public const String xlsx = ".xlsx";
        public const String crsTemplatePath = @"Xml\B2N\Xlsx";
        //*
        private string templatePath ;
        /// <summary>
        /// Target file for SpreadsheetDocument.Create; the package there is only complete once the
        /// using block in exec() disposes the document, which saves it.
        /// </summary>
        private string dstPath ;
        //*
        protected readonly NLog.Logger logger;
        //*
        protected SpreadsheetDocument srcXL;
        /// <summary>
        /// Both documents are assigned by the using statements in exec() and disposed when it
        /// leaves them, so helpers such as dstSheetByName work only while exec() runs, for example
        /// from beforeCloseDstXL.
        /// </summary>
        protected SpreadsheetDocument dstXL;
        //*
        private Styler _stiler ;
        //--
        /* assistants */
        protected static bool Excecuted(Func<XLTemplater> factory) 
        {
            // The flag starts false and the callback sets it to the result of exec(pb) on the
            // templater built by factory; the value returned is whatever the callback has set by
            // the time Execute returns.
            bool xlCreated = false;
            // The caption shown asks the user to wait until the export finishes; the progress
            // block handed to the callback reaches the shared data through exec(pb).
            ProgressManager.Execute((IProgressBlock pb)=>
            { xlCreated = factory().exec(pb); }
            , "Дождитесь окончания выгрузки...");
            return xlCreated;
        }
        public XLTemplater(string templatePath, string dstPath) 
        {
            this.templatePath = templatePath;
            this.dstPath = dstPath;
            logger = NLog.LogManager.GetCurrentClassLogger();
        }
        public bool exec(IProgressBlock pb) 
        {
            // The progress block is stored only when data exists; either way the copy itself runs
            // the same through exec().
            if( null != data ) data.progressBlock = pb;
            return exec();
        }
        protected void errorToLogger(Exception ex, string note) 
        {
            logger.Error(ex, note);
        }
        /// <summary>
        /// Hook run after all parts are copied and data inserted, while dstXL is still open and not
        /// yet saved; an exception thrown here is caught in exec(), logged, and makes the result
        /// false.
        /// </summary>
        protected virtual void beforeCloseDstXL() 
        {}
        //*
        protected Sheet dstSheetByName(string name)
        {
            /* Получим лист Excel. */
            return dstXL.WorkbookPart.Workbook.ChildElements.First<Sheets>().OfType<Sheet>().FirstOrDefault(sh => sh.Name == name);
        }
        //*
        protected SheetData GetDstSheetData(string sheetName)
        {
            // The name must match a sheet in the copied workbook, since dstSheetByName gives null
            // otherwise. Sheet ids equal the template's because createWorkBoock renames each new
            // worksheet part to the id in the copied workbook XML, so GetPartById finds the
            // destination part.
            WorkbookPart wbPart = dstXL.WorkbookPart;

	        // Find the sheet with the supplied name, and then use that 
	        // Sheet object to retrieve a reference to the first worksheet.
	        Sheet theSheet = dstSheetByName(sheetName);

            // Retrieve a reference to the worksheet part.
            WorksheetPart wsPart = (WorksheetPart)(wbPart.GetPartById(theSheet.Id));
            Worksheet ws = wsPart.Worksheet;
	        // Returns the first SheetData of the worksheet, or null when the worksheet has none.
	        return ws.GetFirstChild<SheetData>();
        }
        //*
        public bool exec() 
        {
            bool ok = true;
            try 
            {
                // The nested using blocks dispose the destination first and the template last; the
                // template is never opened for writing.
                using (srcXL = SpreadsheetDocument.Open(templatePath, false))
                {
                    // Create gives an empty package at dstPath; all content comes from
                    // createAllParts, the hook runs next, and leaving this block saves the file.
                    using (dstXL = SpreadsheetDocument.Create(dstPath, SpreadsheetDocumentType.Workbook))
                    {
                        createAllParts();
                        beforeCloseDstXL();
                    }
                }             
            }
            catch (Exception ex) 
            {
                // A failure while opening, copying, inserting data or in the hook lands here: it
                // is logged with a message about an export error and exec returns false instead of
                // throwing.
                errorToLogger(ex,"Ошибка при выгрузке данных в Excel файл");
                ok = false;
            }
            return ok;
        }
        private void createAllParts() 
        {
            // Property parts are copied byte for byte under the template's id and the
            // package-level relationship is created explicitly; a template without them yields a
            // result without them.
            if (null != srcXL.CoreFilePropertiesPart) 
            {
                CoreFilePropertiesPart corePart = srcXL.CoreFilePropertiesPart;
                CoreFilePropertiesPart newCorePart = dstXL.AddNewPart<CoreFilePropertiesPart>(srcXL.GetIdOfPart(corePart));
                newCorePart.FeedData(corePart.GetStream());
                dstXL.CreateRelationshipToPart(newCorePart);
            }
            if ( null != srcXL.ExtendedFilePropertiesPart) 
            {
                ExtendedFilePropertiesPart extendedPart = srcXL.ExtendedFilePropertiesPart;
                ExtendedFilePropertiesPart newExtendedPart = dstXL.AddNewPart<ExtendedFilePropertiesPart>(srcXL.GetIdOfPart(extendedPart));
                newExtendedPart.FeedData(extendedPart.GetStream());
                dstXL.CreateRelationshipToPart(newExtendedPart);
            }
            // Only the empty workbook part is added here; createWorkBoock reaches it through
            // dstXL.WorkbookPart and fills it.
            if (null != srcXL.WorkbookPart) 
            {
                WorkbookPart newWorkbookPart = dstXL.AddWorkbookPart();
                createWorkBoock();
            }
        }
        //*
        private T clonePart<T, O>(T srcPart, O dstOwner) 
            where T : OpenXmlPart
            where O : OpenXmlPart
        {
            /*  сradle OpenXmlPart */ 
            OpenXmlPart newPart = null;
            // A null source returns null, so callers can pass optional parts such as a missing
            // comments, theme or shared string part without checking first.
            if (null != srcPart)
            {
                // The relationship id is read from the first parent the source part has.
                OpenXmlPart srcWb = srcPart.GetParentParts().First();
                string idPart = srcWb.GetIdOfPart(srcPart);

                // The runtime type name selects the typed AddNewPart call, because the new part
                // has to be of the same class as the source; only the eight listed names are
                // matched.
                switch (srcPart.GetType().Name)
                {
                    case "WorkbookStylesPart":
                        newPart = dstOwner.AddNewPart<WorkbookStylesPart>();
                        break;
                    case "ThemePart":
                        newPart = dstOwner.AddNewPart<ThemePart>();
                        break;
                    case "SharedStringTablePart":
                        newPart = dstOwner.AddNewPart<SharedStringTablePart>();
                        break;
                    case "DrawingsPart":
                        newPart = dstOwner.AddNewPart<DrawingsPart>();
                        break;
                    case "SpreadsheetPrinterSettingsPart":
                        newPart = dstOwner.AddNewPart<SpreadsheetPrinterSettingsPart>();
                        break;
                    case "WorksheetCommentsPart":
                        newPart = dstOwner.AddNewPart<WorksheetCommentsPart>();
                        break;
                    case "TableDefinitionPart":
                        newPart = dstOwner.AddNewPart<TableDefinitionPart>();
                        break;
                    case "VmlDrawingPart":
                        newPart = dstOwner.AddNewPart<VmlDrawingPart>();
                        break;
                }
                // Content is copied as raw bytes, so the XML keeps every relationship id it
                // contains.
                newPart.FeedData(srcPart.GetStream());
                // Giving the new part the source's id keeps r:id references in the copied parent
                // XML, such as a worksheet's legacyDrawing or tablePart entries, pointing at the
                // right part.
                dstOwner.ChangeIdOfPart(newPart, srcWb.GetIdOfPart(srcPart));
                dstOwner.CreateRelationshipToPart(newPart);
            }
            return (T)newPart;
        }
        //*
        private void createWorkBoock() 
        {
            //** 
            WorkbookPart srcWorkbookPart = srcXL.WorkbookPart;
            // Depends on createAllParts having added the workbook part before this call.
            WorkbookPart dstWorkbookPart = dstXL.WorkbookPart;
            if (null != srcWorkbookPart.Workbook) 
            {
                // get content from workbook
                Stream srcStream = srcWorkbookPart.GetStream();
                // The workbook XML is copied verbatim, so its sheet list keeps the template's r:id
                // values; the loop below uses them both to find the source worksheet parts and to
                // name the new ones.
                dstWorkbookPart.FeedData(srcStream);
                //
                if (null != dstWorkbookPart.Workbook && null != dstWorkbookPart.Workbook.Sheets) 
                {
                    foreach (Sheet sheet in dstWorkbookPart.Workbook.Sheets)
                    {
                        //* 
                        WorksheetPart srcWsPart = (WorksheetPart)srcWorkbookPart.GetPartById(sheet.Id);
                        Worksheet srcWorkSheet = srcWsPart.Worksheet;
                        // Add a WorkSheet part
                        WorksheetPart dstWsPart = dstWorkbookPart.AddNewPart<WorksheetPart>();
                        // Example: a sheet entry with Id rId3 is read from template part rId3, and
                        // the new empty worksheet part is renamed rId3 so the copied workbook XML
                        // points at it.
                        dstWorkbookPart.ChangeIdOfPart(dstWsPart, sheet.Id);
                        // Товарим записчик для текущего листа
                        dataWriter writer = new dataWriter(sheet.Name, srcWsPart, dstWsPart);
                        // Each sheet gets its own writer built from the sheet name and both
                        // worksheet parts, and receives the Styler before it starts writing.
                        writer.Styler = Styler;
                        var alreadyOK = data.AddWriter(writer);
                        // StartWrite gets true exactly when AddWriter returned false. Writing
                        // starts before this sheet's related parts are cloned, before the Styler's
                        // stylesheets are set and before data.insertData runs.
                        writer.StartWrite(! alreadyOK );
                        // VML drawings parts   
                        if (null != srcWsPart.VmlDrawingParts)
                        {
                            foreach (VmlDrawingPart part in srcWsPart.VmlDrawingParts)
                            {
                                clonePart(part, dstWsPart);
                            }
                        }
                        // Printer settings parts
                        if (null != srcWsPart.SpreadsheetPrinterSettingsParts)
                        {
                            foreach (SpreadsheetPrinterSettingsPart part in srcWsPart.SpreadsheetPrinterSettingsParts)
                            {
                                clonePart(part, dstWsPart);
                            }
                        }
                        // Hyperlink relationships
                        if (null != srcWsPart.HyperlinkRelationships)
                        {
                            foreach (HyperlinkRelationship relationship in srcWsPart.HyperlinkRelationships)
                            {
                                // Hyperlink relationships carry no part, so they are recreated
                                // with the same URI, external flag and id to keep the hyperlink
                                // entries in the copied sheet XML resolvable.
                                dstWsPart.AddHyperlinkRelationship(
                                    relationship.Uri, relationship.IsExternal, relationship.Id);
                            }
                        }
                        // Table parts
                        if (null != srcWsPart.TableDefinitionParts)
                        {
                            foreach (TableDefinitionPart part in srcWsPart.TableDefinitionParts)
                            {
                                clonePart(part, dstWsPart);
                            }
                        }
                        // Comments Part         
                        clonePart(srcWsPart.WorksheetCommentsPart, dstWsPart);
                        // Drawings part, copied with its images and charts under the template's id
                        if (null != srcWsPart.DrawingsPart)
                            dstWsPart.AddPart(srcWsPart.DrawingsPart, srcWsPart.GetIdOfPart(srcWsPart.DrawingsPart));
                    }
                }

                // Workbook style part & Stylesheet   
                clonePart(srcWorkbookPart.WorkbookStylesPart, dstWorkbookPart);
                //
                if( null != Styler ) 
                {
                    // Both stylesheets are read through WorkbookStylesPart, so using a Styler
                    // needs a template with a styles part; the master is the template's
                    // stylesheet, the destination is the copy just made, and both are set before
                    // insertData runs.
                    Styler.masterStyleSheet = srcWorkbookPart.WorkbookStylesPart.Stylesheet;
                    Styler.dstStyleSheet = dstWorkbookPart.WorkbookStylesPart.Stylesheet;
                }
                //  
                if ( null != data ) 
                {
                    // Insertion runs only after every sheet has a writer and the styles are wired
                    // up; afterwards each registered writer gets WriteOther in list order.
                    data.insertData();
                    data.Writers.ForEach(w => w.WriteOther());
                }
            } 

            if (null != srcWorkbookPart.ExternalWorkbookParts)
            {
                // Every external workbook link is copied together with its link to the external
                // file.
                foreach (ExternalWorkbookPart part in srcWorkbookPart.ExternalWorkbookParts)
                if (null != part)
                    {
                        ExternalWorkbookPart newPart = dstWorkbookPart.AddNewPart<ExternalWorkbookPart>();
                        Stream stream = part.GetStream();
                        // The copied externalLink XML refers to its external relationships by id,
                        // so they are recreated with their original types, targets and ids.
                        newPart.FeedData(stream);
                        foreach (ExternalRelationship rel in part.ExternalRelationships)
                            newPart.AddExternalRelationship(rel.RelationshipType, rel.Uri, rel.Id);

                        using (stream)
                        {
                            string id = srcWorkbookPart.GetIdOfPart(part);
                            dstWorkbookPart.ChangeIdOfPart(newPart, id);
                            dstWorkbookPart.CreateRelationshipToPart(newPart);
                        }
                    }
            }
                
            // Theme part
            clonePart(srcWorkbookPart.ThemePart, dstWorkbookPart);
            // Shared string table part
            clonePart(srcWorkbookPart.SharedStringTablePart, dstWorkbookPart);
            // A workbook part
            string xlsxId = srcXL.GetIdOfPart(srcWorkbookPart);
            // The workbook part takes the template's package-level id last, after all its child
            // parts exist, and its relationship is then created explicitly as with the property
            // parts.
            dstXL.ChangeIdOfPart(dstWorkbookPart, xlsxId);
            dstXL.CreateRelationshipToPart(dstWorkbookPart);
        }
        public void CreateExternalWorkbookPart(ExternalWorkbookPart part)
        {
        }
        private void GeneratePartContent(ExternalWorkbookPart part)
        {
            // Builds an externalLink document for an external workbook with eight named sheets;
            // the SheetNames entries and the SheetDataSet entries pair up by position, with sheet
            // ids 0 to 7.
            ExternalLink externalLink1 = new ExternalLink()
            {
                MCAttributes = new MarkupCompatibilityAttributes()
                {
                    Ignorable = "x14"
                }
            };

            externalLink1.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            externalLink1.AddNamespaceDeclaration("x14", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main");
            // The externalBook points by r:id rId1 at an external relationship of the part it is
            // stored in, so that part needs a relationship with this id for the link to resolve.
            ExternalBook externalBook1 = new ExternalBook()
            {
                Id = "rId1"
            };
            externalBook1.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            SheetNames sheetNames1 = new SheetNames();
            SheetName sheetName1 = new SheetName() { Val = "Счета ЮЛ" };
            SheetName sheetName2 = new SheetName() { Val = "Контролирующие лица ЮЛ" };
            SheetName sheetName3 = new SheetName() { Val = "Счета ФЛ" };
            SheetName sheetName4 = new SheetName() { Val = "Контролирующие лица ФЛ" };
            SheetName sheetName5 = new SheetName() { Val = "Справочники" };
            SheetName sheetName6 = new SheetName() { Val = "Пояснения" };
            SheetName sheetName7 = new SheetName() { Val = "Ответы на вопросы" };
            SheetName sheetName8 = new SheetName() { Val = "Обязательность полей" };

            sheetNames1.Append(sheetName1);
            sheetNames1.Append(sheetName2);
            sheetNames1.Append(sheetName3);
            sheetNames1.Append(sheetName4);
            sheetNames1.Append(sheetName5);
            sheetNames1.Append(sheetName6);
            sheetNames1.Append(sheetName7);
            sheetNames1.Append(sheetName8);

            SheetDataSet sheetDataSet1 = new SheetDataSet();

            ExternalSheetData externalSheetData1 = new ExternalSheetData() { SheetId = (UInt32Value)0U };
            ExternalSheetData externalSheetData2 = new ExternalSheetData() { SheetId = (UInt32Value)1U };
            ExternalSheetData externalSheetData3 = new ExternalSheetData() { SheetId = (UInt32Value)2U };
            ExternalSheetData externalSheetData4 = new ExternalSheetData() { SheetId = (UInt32Value)3U };
            ExternalSheetData externalSheetData5 = new ExternalSheetData() { SheetId = (UInt32Value)4U };
            ExternalSheetData externalSheetData6 = new ExternalSheetData() { SheetId = (UInt32Value)5U };
            ExternalSheetData externalSheetData7 = new ExternalSheetData() { SheetId = (UInt32Value)6U };
            ExternalSheetData externalSheetData8 = new ExternalSheetData() { SheetId = (UInt32Value)7U };

            sheetDataSet1.Append(externalSheetData1);
            sheetDataSet1.Append(externalSheetData2);
            sheetDataSet1.Append(externalSheetData3);
            sheetDataSet1.Append(externalSheetData4);
            sheetDataSet1.Append(externalSheetData5);
            sheetDataSet1.Append(externalSheetData6);
            sheetDataSet1.Append(externalSheetData7);
            sheetDataSet1.Append(externalSheetData8);

            externalBook1.Append(sheetNames1);
            externalBook1.Append(sheetDataSet1);

            externalLink1.Append(externalBook1);

            // Assigning ExternalLink makes the built tree the root element of the part.
            part.ExternalLink = externalLink1;
        }
        //*  xlsx trouble
        private void feedDstWorkSheetSAX(WorksheetPart srcWorkSheetPart, WorksheetPart dstWorksheetPart)
        {
            // Streams the worksheet into the destination part with OpenXmlWriter instead of
            // building it in memory; children keep their original order, which the worksheet
            // schema requires.
            OpenXmlWriter theWriter = OpenXmlWriter.Create(dstWorksheetPart);
            Worksheet dstWS = new Worksheet();
            theWriter.WriteStartElement(dstWS);

            //* let's clone content of sheetParts
            foreach (OpenXmlElement elem in srcWorkSheetPart.Worksheet.Elements())
            {
                if(elem is SheetData) 
                {
                    // SheetData is opened as a bare start tag and its rows are written one by one,
                    // while every other child is written whole.
                    SheetData shd = new SheetData();
                    theWriter.WriteStartElement(shd);
                    foreach (OpenXmlElement elem1 in elem.ChildElements) 
                    {
                        theWriter.WriteElement(elem1);
                    }
                    theWriter.WriteEndElement();
                } 
                else 
                {
                    theWriter.WriteElement(elem);
                }
            }
            theWriter.WriteEndElement();
            // Close flushes the writer into the part; the part's content is incomplete until then.
            theWriter.Close();
        }
        //*  garbaj
        private void feedDstWorkSheetSAX2(WorksheetPart srcWorkSheetPart, WorksheetPart dstWorksheetPart)
        {
            // Same copy as above, done through SheetWriter with its startWrite, writeWorkSheet,
            // endWrite sequence.
            SheetWriter theWriter = new SheetWriter(srcWorkSheetPart, dstWorksheetPart );
            theWriter.Write();
        }
        /// <summary>
        /// Handed to each dataWriter while its sheet is set up; its master and destination
        /// stylesheets are filled in later in createWorkBoock.
        /// </summary>
        public Styler Styler 
        {
            get { return _stiler; }
            set { _stiler = value; }
        }
        
        //*  helper class
       protected class SheetWriter
        {
            /// <summary>
            /// Source worksheet to read and destination worksheet part to stream the rebuilt
            /// worksheet into.
            /// </summary>
            private WorksheetPart srcWorkSheetPart;
            private WorksheetPart dstWorksheetPart;
            //
            protected OpenXmlWriter theWriter;
            protected Worksheet dstWS;
            //
            private bool dataWriting;
           
            private SheetData shd;
            //
            public void Write() 
            {
                // The steps must run in this order: startWrite opens the writer and the Worksheet
                // element, writeWorkSheet copies the children, endWrite closes the element and the
                // writer.
                startWrite();
                writeWorkSheet();
        
                endWrite();
            }
            public SheetWriter(WorksheetPart srcWorkSheetPart, WorksheetPart dstWorksheetPart) 
            {
                this.srcWorkSheetPart = srcWorkSheetPart;
                this.dstWorksheetPart = dstWorksheetPart;
            }
            //* details..
            public void startWrite() 
            {
                theWriter = OpenXmlWriter.Create(dstWorksheetPart);
                dstWS = new Worksheet();
                theWriter.WriteStartElement(dstWS);
            }
            public void writeRow(Row row) 
            {
                // Valid only between startWrite and endWrite; the row is written whole at the
                // writer's current position, which is inside SheetData when called from
                // startSheetData.
                theWriter.WriteElement(row);
            }
            public void writeWorkSheet()
            {
                // Children are copied in three runs so SheetData can be rebuilt while the others
                // keep their place. Example: sheetPr, dimension, sheetData, pageMargins leaves
                // idx2 = 2 after the first loop; then the rows of sheetData are written, then
                // pageMargins once ++idx2 reaches 3.
                var els =  srcWorkSheetPart.Worksheet.Elements().ToArray();
                int idx1 = els.Length;
                // An empty worksheet writes nothing here, leaving an empty Worksheet element for
                // endWrite to close.
                if (idx1 == 0) return;
                int idx2 = 0;
                while (idx2 < idx1 && !(els[idx2] is SheetData))
                {
                    theWriter.WriteElement(els[idx2]);
                    idx2++;
                }
                if (idx2 < idx1 && (els[idx2] is SheetData))
                {
                    // Every child of SheetData must be a Row; Cast throws InvalidCastException on
                    // any other element while the rows are enumerated.
                    startSheetData(els[idx2].ChildElements.Cast<Row>());
                    endSheetData();
                }
                // With no SheetData the first loop has already copied everything and left idx2
                // equal to idx1, so this loop does not run.
                while (++idx2 < idx1)
                {
                    theWriter.WriteElement(els[idx2]);
                }
            }
            void startSheetData(IEnumerable<Row> rows) 
            {
                shd = new SheetData();
                theWriter.WriteStartElement(shd);
                dataWriting = true;
                foreach (Row row in rows)
                    writeRow(row);
            }
            void endSheetData() 
            {
                theWriter.WriteEndElement();
                dataWriting = false;
            }
            //*
            public void endWrite() 
            {
                // Closes the Worksheet element opened in startWrite and flushes the writer into
                // the part.
                theWriter.WriteEndElement();
                theWriter.Close();
            }
            //*
        }
        //**
        protected static cellStyle cs2(string c, string t = "s", string a = "", string w = "", string pattern = null) 
        {
            /* type */
            cellDataType type =
                "d".Equals(t) ? cellDataType.dtDate :
                "n".Equals(t) ? cellDataType.dtNumber :
                "i".Equals(t) ? cellDataType.dtInteger : cellDataType.dtString;
            // заполним стиль
            cellAlignment ali = !string.IsNullOrEmpty(a) ? ("r".Equals(a) ? cellAlignment.alRight : ("l".Equals(a) ? cellAlignment.alLeft : cellAlignment.alCenter)) : (cellDataType.dtDate.Equals(type) ? cellAlignment.alCenter : (cellDataType.dtInteger.Equals(type) ? cellAlignment.alCenter : (cellDataType.dtNumber.Equals(type) ? cellAlignment.alRight : cellAlignment.alLeft)));
            // stile
            cellStyle stile = new cellStyle()
            {
                colCode = c
                ,
                idx = 0
                ,
                type = type
                ,
                alignment = ali
                ,
                wordwrap = "w".Equals(w)
                ,
                mask = !string.IsNullOrEmpty(pattern) ? pattern : (cellDataType.dtDate.Equals(type) ? "dd\\.mm\\.yyyy" : string.Empty)
            };
            // One-letter codes choose the style. For t, "d", "n" and "i" give date, number and
            // integer, and anything else gives string. For a, "r" or "l" align right or left and
            // any other non-empty value centres; an empty a aligns by type: date and integer
            // centre, number right, string left. Only w = "w" wraps, and the date mask is used
            // when no pattern is given. Example: cs2("B", "d") gives a centred date with mask
            // dd\.mm\.yyyy and idx 0.
            return stile;
        }
        /// <summary>
        /// Column style with an explicit style index s. Default alignment is centre for dates,
        /// right for numbers and left for everything else, integers included, unlike cs2; wrapping
        /// defaults to on for strings only. Example: cs("C", 3, t: cellDataType.dtInteger) gives
        /// idx 3, left alignment, no wrap and an empty mask.
        /// </summary>
        protected static cellStyle cs(string c, uint s = 0, string m = null, cellDataType t = cellDataType.dtString, cellAlignment a = cellAlignment.alDefault, cellWordWrap w = cellWordWrap.wwDefault) 
        {
            cellStyle stile = new cellStyle()
            {
                colCode = c
                ,
                idx = s
                ,
                type = t
                ,
                alignment = a != cellAlignment.alDefault ? a : (cellDataType.dtDate == t ? cellAlignment.alCenter : (cellDataType.dtNumber == t ? cellAlignment.alRight : cellAlignment.alLeft))
                ,
                wordwrap = w != cellWordWrap.wwDefault ? cellWordWrap.wwWrap == w : cellDataType.dtString==  t
                ,
                mask = !string.IsNullOrEmpty(m) ? m : (cellDataType.dtDate == t ? "dd\\.mm\\.yyyy" : string.Empty)
            };
            return stile;
        }
        /// <summary>
        /// Same alignment, wrapping and mask defaults as the overload above, but colCode is empty
        /// and idx is 0.
        /// </summary>
        protected static cellStyle cs(string m = null, cellDataType t = cellDataType.dtString, cellAlignment a = cellAlignment.alDefault, cellWordWrap w = cellWordWrap.wwDefault, cellFill f = null, cellBorder b = null, cellFont fo = null) 
        {
            cellStyle stile = new cellStyle()
            {
                colCode = string.Empty
                ,
                idx = 0
                ,
                type = t
                ,
                alignment = a != cellAlignment.alDefault ? a : (cellDataType.dtDate == t ? cellAlignment.alCenter : (cellDataType.dtNumber == t ? cellAlignment.alRight : cellAlignment.alLeft))
                ,
                wordwrap = w != cellWordWrap.wwDefault ? cellWordWrap.wwWrap == w : cellDataType.dtString == t
                ,
                mask = !string.IsNullOrEmpty(m) ? m : (cellDataType.dtDate == t ? "dd\\.mm\\.yyyy" : string.Empty)
            };
            return stile;
        }
    }
}
