/*
 * Imports a multi-sheet FATCA workbook into the document held by docManager, storing each row's
 * values under numeric keys. Each sheet has a column template built in the constructor by a
 * virtual set* method. getJunction pairs a row's cells with a template, and CellDataToDB writes
 * each pair in one of three ways: directly, through a translating function, or through a handler
 * that gathers ';'-separated values into per-row lists. Sender and sponsor data go to page 0,
 * while every individual, organisation or grouped-account row gets a new dynamic page, where
 * before* resets the shared lists and after* writes out what the handlers gathered. The exec*
 * methods and Rows* properties are protected, so a derived class supplies the rows and drives the
 * import, and it must call LoadNullGiins before execSponsors for null reports to be detected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Exchange.Excel.Common;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.CoreDb;
using DrasaVex.Client.Exchange.DataManager;
using System.Xml.Linq;

namespace DrasaVex.Client.Exchange.Excel
{
    namespace FATCA
    {
        public abstract class Fatca : TemplateImporter
        {
            /// <summary>
            /// Stored as the raw value of the null-report flag, and also the word looked up in the
            /// "dict_nul" dictionary to get the coded counterpart.
            /// </summary>
            private const string cYes = "yes";
            // the handler may stand fourth (before the type) or fifth; all-null calls land here too
            protected static ColRefDBType crt(string c, string ck, string p, Action<cellType> a, Action<cellType> a5, Func<cellType, string> f) => TemplateImporter.crt(c, ck, p, null, a ?? a5, f);

            public string OFR_FOREIGN_TAX_CODE {get; set; }

            /// <summary>
            /// Sheets are later found by name through Helpers.FindIndex with exact string
            /// comparison, so these names must match the workbook's sheet names exactly. Data
            /// starts at row 5 on every sheet except the null-reporting one, which starts at row 3.
            /// The array is static and returned by setSheetDescriptors, so all instances share it.
            /// </summary>
            protected static readonly sheetDescriptor[] descXlBooks = new List<sheetDescriptor>()
            {
                new sheetDescriptor() { Name="Об Отправителе", startRowNo=5},
                new sheetDescriptor() { Name="Спонсируемые организации", startRowNo=5 },
                new sheetDescriptor() { Name="Клиент-физ. лицо (Individual)", startRowNo=5 },
                new sheetDescriptor() { Name="Клиент-юр. лицо (Organisation)", startRowNo=5 },
                new sheetDescriptor() { Name="Часть III - Бенефициары", startRowNo=5 },
                new sheetDescriptor() { Name="Часть V  Сгруппированные счета", startRowNo=5 },
                new sheetDescriptor() { Name="Нулевая отчетность", startRowNo=3 }
            }.ToArray<sheetDescriptor>();

            //Шаблоны таблиц
            protected readonly ColRefDBType[] partAbout;
            /// <summary>
            /// Each constructor fills these once from the matching virtual set* method, so a
            /// derived class changes a sheet's mapping by overriding that method.
            /// </summary>
            protected readonly ColRefDBType[] partGroupped;
            protected readonly ColRefDBType[] partBenefitors;
            protected readonly ColRefDBType[] partSponsors;
            protected readonly ColRefDBType[] partIndividual;
            protected readonly ColRefDBType[] partOrganization;

            /// <summary>
            /// Page key for each individual and organisation page. The organisation template also
            /// maps column B under it, with setBenefitorNo as the handler.
            /// </summary>
            private const string cOrgIndixKey = "010000000000";
            /// <summary>
            /// Written as the owner type of organisation pages. It is also compared, ignoring case,
            /// with column B of each beneficiary row to decide whether that beneficiary is an
            /// organisation.
            /// </summary>
            private const string cOrg = "Organisation";

            #region Вытаскиваем записи отчеств нулевой отчетности
            protected const string nulls = "Нулевая отчетность";
            private IList<Row> _rowNulls;
            /// <summary>
            /// Read from the null-reporting sheet on first access and then cached, so that sheet is
            /// scanned at most once per instance.
            /// </summary>
            protected IList<Row> RowNulls
            {
                get
                {
                    if (null == _rowNulls)
                    {
                        _rowNulls = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors,sd => sd.Name == nulls)).ToList<Row>();
                    }
                    return _rowNulls;
                }
            }

            /// <summary>
            /// Stays empty until LoadNullGiins runs, and until then checkNullReport never finds a
            /// match.
            /// </summary>
            IList<string> nullGiins = new List<string>();
                
            /// <summary>
            /// Takes the first cell in each null-report row whose reference starts with "B" and
            /// keeps its text. Rows with no such cell are dropped, and the result replaces the
            /// previous list rather than extending it.
            /// </summary>
            protected void LoadNullGiins()
            {
                nullGiins = RowNulls.Select(r => r.OfType<Cell>().FirstOrDefault(c => ExcelUtils.fullColumnReference(c).StartsWith("B")))
                    .Where(v => null != v)
                    .Select(c => cellStringValue(c))
                    .ToList()
                    ;
            }

            /// <summary>
            /// Holds the result of the most recent isNulRep call.
            /// </summary>
            protected bool _flagIsNulRep = false;
            /// <summary>
            /// The test is an exact, case-sensitive string match against nullGiins, and it updates
            /// _flagIsNulRep as a side effect.
            /// </summary>
            private bool isNulRep(string giin)
            {
                _flagIsNulRep = nullGiins.Contains(giin);
                return _flagIsNulRep;
            }
            #endregion

            #region об Отправителе
            private IList<Cell> _rowAbout;
            /// <summary>
            /// Per-row list that setTins and setTinState fill. It is null until beforeIndividual or
            /// beforeOrganization creates it, and that must happen before either handler runs.
            /// </summary>
            protected IList<infoTIN> _nfoTins = null;

            /// <summary>
            /// The sender row is written to page 0, row 0, outside any dynamic page.
            /// </summary>
            protected void execAbout()
            {
                IList<cellType> ctAb = getJunction(RowAbout, partAbout);
                ctAb.ForEach<cellType>(ct => CellDataToDB(ct, 0, 0));
            }

            /// <summary>
            /// The first data row of the sender sheet, keeping only cells that carry a value. A
            /// sheet with no rows gives an empty list, and the result is built once and cached.
            /// </summary>
            protected IList<Cell> RowAbout
            {
                get
                {
                    if (null == _rowAbout)
                    {
                        Row rowAbout = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => "Об Отправителе" == sd.Name)).FirstOrDefault();
                        _rowAbout = (null == rowAbout ? Enumerable.Empty<Cell>() : rowAbout.OfType<Cell>().Where(c => null != c.CellValue)).ToList<Cell>();
                    }
                    return _rowAbout;
                }
            }

            /// <summary>
            /// In several columns the key ending in 03 receives the cell text and the matching 02
            /// key receives the value returned by the given function. Column E instead feeds two
            /// different keys with no function.
            /// </summary>
            protected virtual ColRefDBType[] setPartAbout()
            {
                return new ColRefDBType[]
                {
                    crt("A", "600000500003", null, null, null,null), crt("A", "600000500002", null, null, null, getSndTyp),
                    crt("B", "700010800003", null, null, null,null), crt("B", "700010800002", null, null, null, getNaimTyp),
                    crt("C", "700000300002", null, null, null, null), 
                    crt("D", "700002600003", null, null, null, null), crt("D", "700002600002", null, null, null, getCatOrgSender),
                    crt("E", "700000700002", null, null, null, null), crt("E", "600000600002", null, null, null, null),
                    crt("F", "700000600003", null, null, null, null),crt("F", "700000600002", null, null, null, getStrana),
                    crt("G", "700011100003", null, null, null, null), crt("G", "700011100002", null, null, null, getVidAddr),
                    crt("H", "700000500002", null, null, null, null),
                    crt("I", "700001200002", null, null, null, null),
                    crt("J", "700000400002", null, null, null, null),
                    crt("K", "700001300003", null, null, null, null),crt("K", "700001300002", null, null, null, getStrana)
                };
            }

            /// <summary>
            /// Each of these looks up the cell's value in one named dictionary through getFromDict.
            /// The templates use them as column functions for the coded keys.
            /// </summary>
            protected string getStrana(cellType ct) { return getFromDict(ct, "d05");}
            protected string getVidAddr(cellType ct) { return getFromDict(ct, "dict_vidaddress"); }
            protected string getCatOrgSender(cellType ct) { return getFromDict(ct, "Filer_Category");}
            protected string getSndTyp(cellType ct) { return getFromDict(ct, "dict_tip_filer"); }
            protected string getNaimTyp(cellType ct) { return getFromDict(ct, "dict_tipname_UL"); }
            /// <summary>
            /// Returns the literal "yes" for any non-empty cell and an empty string otherwise,
            /// whatever the text says.
            /// </summary>
            protected string isNilRep(cellType ct)
            {
                string val = cellStringValue(ct.c);
                if (!string.IsNullOrEmpty(val))
                    return cYes;
                else
                    return string.Empty;
            }

            /// <summary>
            /// Works like isNilRep but returns the "dict_nul" entry for "yes" instead of the
            /// literal.
            /// </summary>
            protected string getNilRep(cellType ct)
            {
                string val = cellStringValue(ct.c);
                if (!string.IsNullOrEmpty(val))
                    return getFromDict(cYes, "dict_nul");
                else
                    return string.Empty;
            }

            /// <summary>
            /// Column function for sponsor column B. It returns the text unchanged, but as a side
            /// effect writes the document-level null-report flag when the text is in nullGiins.
            /// Example: if nullGiins holds "X" and the cell reads "X", setNullReport runs and "X"
            /// is still stored under the column's key.
            /// </summary>
            private string checkNullReport(cellType ct)
            {
                string val = cellStringValue(ct.c);
                if (isNulRep(val))
                {
                    setNullReport();
                }
                return val;
            }

            /// <summary>
            /// Column B is the only sponsor column with a side effect, through checkNullReport. The
            /// other columns follow the 03 text / 02 coded pairing or store plain text.
            /// </summary>
            protected virtual ColRefDBType[] setPartSponsors()
            {
                return new ColRefDBType[]
                {
                    crt("A", "700000000000", null, null, null,null),
                    crt("B", "700002400002", null, null, null,checkNullReport),
                    crt("C", "700010900003",null, null, null,null), crt("C", "700010900002", null, null, null, getNaimTyp),
                    crt("D", "700000900002", null, null, null,null),
                    crt("E", "700001400003", null, null, null,null), crt("E", "700001400002", null, null, null, getStrana),
                    crt("F", "700021000003", null, null, null,null), crt("F", "700021000002", null, null, null, getVidAddr),
                    crt("G", "700001100002", null, null, null,null),
                    crt("H", "700001500002", null, null, null,null),
                    crt("I", "700001000002", null, null, null,null),
                    crt("J", "700001600003", null, null, null,null), crt("J", "700001600002", null, null, null, getStrana)
                };
            }
            #endregion

            #region Группа Физику
            /// <summary>
            /// Keys containing "xxx" are paired with handlers instead of functions. Each handler
            /// splits its cell on ';' into per-row lists, and afterIndividual later writes every
            /// list entry to its own dynamic row under a key of the same pattern. Column A is not
            /// mapped.
            /// </summary>
            protected virtual ColRefDBType[] setPartIndividual()
            {
                return new ColRefDBType[]
                {
                    crt("B", "010011700003", null, null, null, null),
                    crt("B", "010011700002", null, null, null, (ct) => getFromDict(ct, "dict_tipname_FL")),
                    crt("C", "010000700002", null, null, null, null),
                    crt("D","0100010xxx03",null,setCitsheps, null, null),
                    crt("E", "010001100002", null, null, null, null),
                    crt("F","0100012xxx02",null,setTins,null,null),
                    crt("G","0100012xxx04",null,setTinState,null,null),
                    crt("H","0100013xxx03",null,setTaxResidens,null,null),
                    crt("I", "010011900003", null, null, null, null),
                    crt("I", "010011900002", null, null, null, (ct) => getFromDict(ct, "dict_vidaddress")),
                    crt("J", "010000900002", null, null, null, null),
                    crt("K", "010010800002", null, null, null, null),
                    crt("L", "010000800002", null, null, null, null),
                    crt("M", "010010900003", null, null, null,null), crt("M", "010010900002", null, null, null, (ct) => getFromDict(ct, "d05")),
                    crt("N", "010002600002", null, null, null, null),
                    crt("O", "010012600002", null, "d", null, null),
                    crt("P", "010002700003", null, null, null, null), crt("P", "010002700002", null, null, null, (ct) => getFromDict(ct, "d07")),
                    crt("Q", "010002800002", null, "n", null, null),
                    crt("R", "010002900003", null, null, null, null), crt("R", "010002900002", null, null, null, (ct) => getFromDict(ct, "dict_closed")),
                    crt("S", "010012900002", null, "d", null, null),
                    crt("T", "010003000002", null, "n", null, null),
                    crt("U", "010003200002", null, "n", null, null),
                    crt("V", "010003400002", null, "n", null, null),
                    crt("W", "010003600002", null, "n", null, null),
                    crt("X", "010006700003", null, null, null, null), crt("X", "010006700002", null, null, null, (ct) => getFromDict(ct, "osn_ident")),
                    crt("Y", "010006800002", null, "d", null, null),
                    crt("Z", "010006900002", null, null, null, null),
                    crt("AA", "010010000002", null, null, null, null),
                    crt("AB", "010009800002", null, null, null, null),
                    crt("AC", "010009700002", null, null, null, null),
                    crt("AD", "0100172xxx01",null, dulMName, null, null),
                    crt("AE", "0100172xxx07",null, dulCode, null, null),
                    crt("AF", "0100172xxx03",null, dulNom, null, null),
                    crt("AG", "0100172xxx04", null, dulDate, null, null),
                    crt("AH", "0100172xxx05", null, dulTerm, null, null),
                    crt("AI", "0100172xxx08", null, dulState, null, null)
                };
            }

            /// <summary>
            /// The base returns null, so a derived class must override this before execIndividual
            /// runs, or the foreach there throws.
            /// </summary>
            protected virtual IEnumerable<IList<Cell>> RowsIndividual
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// A row creates a page only if at least one of its cells matched the template. Each
            /// cell is then written to that page at row 0, and afterIndividual writes out whatever
            /// the handlers gathered.
            /// </summary>
            protected void execIndividual()
            {
                foreach (IList<Cell> row in RowsIndividual)
                {
                    IList<cellType> seri = getJunction(row, partIndividual);
                    if (seri.Any())
                    {
                        // The index returned here is used both for the cells and, in
                        // afterIndividual, for the appended list rows.
                        int idxPage = newDynaPage(cOrgIndixKey);
                        // The lists are reset before any cell is written. Without this, the
                        // previous individual's entries would carry over and internalTIN would
                        // fill a stale list.
                        beforeIndividual(idxPage);
                        seri.ForEach<cellType>(ct => CellDataToDB(ct, idxPage, 0));
                        afterIndividual(idxPage);
                    }
                }
            }

            /// <summary>
            /// Writes the literal "yes" under 600000100003 and its "dict_nul" code under
            /// 600000100002, using the setCellValues overload that takes no page or row.
            /// </summary>
            private void setNullReport()
            {
                Dictionary<string, string> dyna = new Dictionary<string, string>(){
                    {"600000100003",Fatca.cYes} 
                    ,{"600000100002",getFromDict(cYes,"dict_nul")}
                };
                setCellValues(dyna);
            }
            
            /// <summary>
            /// Marks row 0 of the page as an Individual owner. It then appends one dynamic row per
            /// citizenship, tax residence, TIN and identity document gathered for this row. Each
            /// appended row stores the raw text next to its dictionary translation.
            /// </summary>
            private void afterIndividual(int idxPage)
            {
                setCellValues(idxPage,0, new Dictionary<string,string>(){
                        {"010000500003","Individual"}
                        ,{"010000500002",getFromDict("Individual", "dict_vlad_type")}
                    });
                // Example: column D reading "A; B" gives _citShip ["A","B"], so two rows are
                // appended under 010001000000, each holding the text and its "d05" lookup.
                foreach (string val in _citShip)
                {
                    string ln = val;
                    setCellValues(idxPage,newDynaRowNo("010001000000",idxPage), new Dictionary<string, string>()
                        {
                            {"010001000003",ln},{"010001000002",getFromDict(ln, "d05")}
                        });
                }

                foreach (string val in _residens)
                {
                    string ln = val;
                    setCellValues(idxPage,newDynaRowNo("010001300000",idxPage), new Dictionary<string, string>()
                        {
                            {"010001300003",ln},{"010001300002",getFromDict(ln, "d05")}
                        });
                }

                // An entry is written even when only its tin or only its state was supplied, in
                // which case the missing part stays null in the dictionary passed to
                // setCellValues.
                foreach (infoTIN val in _nfoTins)
                {
                    infoTIN ln = val;
                    setCellValues(idxPage,newDynaRowNo("010001200000",idxPage), new Dictionary<string, string>()
                        {
                           {"010001200002",ln.tin},{"010001200004",ln.state},{"010001200003",getFromDict(ln.state, "d05")}
                        });
                }
                
                // dulDate and dulTerm have already converted the date and expiry. The code and
                // state are each stored raw and also through their dictionaries, "kod_dul" and
                // "d05".
                foreach (infoDUL val in _duls)
                {
                    infoDUL ln = val;
                    setCellValues(idxPage,newDynaRowNo("010017200000",idxPage), new Dictionary<string, string>()
                        {
                              {"010017200001",ln.name}
                            , {"010017200007",ln.code},{"010017200002",getFromDict(ln.code, "kod_dul")}
                            , {"010017200003",ln.nom}
                            , {"010017200004",ln.date},{"010017200005",ln.term}
                            , {"010017200008",ln.state},{"010017200006",getFromDict(ln.state, "d05")}
                        });
                }
                
            }

            /// <summary>
            /// Creates fresh lists for one individual. _resCountry and _benefitorNo are not touched
            /// here.
            /// </summary>
            private void beforeIndividual(int idxPage)
            {
                _citShip = new List<string>();
                _nfoTins = new List<infoTIN>();
                _residens = new List<string>();
                _duls = new List<infoDUL>();
            }

            /// <summary>
            /// One tax identifier and its state, filled position by position from two separate
            /// columns.
            /// </summary>
            protected class infoTIN { public string tin, state; }
            protected void setTins(cellType ct)
            {
                internalTIN(ct, (tin, s) => tin.tin = s);
            }

            protected void setTinState(cellType ct)
            {
                internalTIN(ct, (tin, s) => tin.state = s);
            }
            
            /// <summary>
            /// Splits the cell on ';' and assigns the i-th trimmed piece to the i-th infoTIN,
            /// growing the list as needed so that either column can be handled first. Example: F
            /// "111;222" and G "X" give {111, X} and {222, null}. _nfoTins must already exist.
            /// </summary>
            protected void internalTIN(cellType ct, Action<infoTIN, string> valSetter)
            {
                string val = extractValue(ct);
                string[] values = val.Split(';');
                while (_nfoTins.Count<values.Length) _nfoTins.Add(new infoTIN());
                for (int i=0; i<values.Length; i++)
                {
                    valSetter(_nfoTins[i],(null==values[i]?string.Empty:values[i].Trim()));
                }
            }
            #endregion

            #region G4 Об организации
            /// <summary>
            /// Column B is mapped under cOrgIndixKey with setBenefitorNo as the handler. Column H
            /// fills _resCountry through setResCountry, where the individual template uses
            /// setTaxResidens. Columns T to W pass "m" where the individual template passes "n",
            /// and the identity-document columns from AD on are not mapped.
            /// </summary>
            protected virtual ColRefDBType[] setAPartOrganization()
            {
                return new ColRefDBType[]
                {
                    crt("B", cOrgIndixKey, null, null, setBenefitorNo, null),
                    crt("C", "010002000003", null, null, null, null),crt("C", "010002000002", null, null, null, ct => getFromDict(ct, "dict_spec_type")),
                    crt("D", "010010600003", null, null, null, null),crt("D", "010010600002", null, null, null, ct => getFromDict(ct, "dict_tipname_UL")),
                    crt("E", "010000600002", null, null, null, null),
                    crt("F", "0100012xxx02",null,setTins,null,null),
                    crt("G", "0100012xxx04",null,setTinState,null,null),
                    crt("H", "0100013xxx03",null,setResCountry,null,null),
                    crt("I", "010011900003", null, null, null, null),crt("I", "010011900002", null, null, null, ct => getFromDict(ct, "dict_vidaddress")),
                    crt("J", "010000900002", null, null, null, null),
                    crt("K", "010010800002", null, null, null, null),
                    crt("L", "010000800002", null, null, null, null),
                    crt("M", "010010900003", null, null, null,null), crt("M", "010010900002", null, null, null, (ct) => getFromDict(ct, "d05")),
                    crt("N", "010002600002", null, null, null, null),
                    crt("O", "010012600002", null, "d", null, null),
                    crt("P", "010002700003", null, null, null, null), crt("P", "010002700002", null, null, null, (ct) => getFromDict(ct, "d07")),
                    crt("Q", "010002800002", null, "n", null, null),
                    crt("R", "010002900003", null, null, null, null), crt("R", "010002900002", null, null, null, (ct) => getFromDict(ct, "dict_closed")),
                    crt("S", "010012900002", null, "d", null, null),
                    crt("T", "010003000002", null, "m", null, null),
                    crt("U", "010003200002", null, "m", null, null),
                    crt("V", "010003400002", null, "m", null, null),
                    crt("W", "010003600002", null, "m", null, null),
                    crt("X", "010006700003", null, null, null, null), crt("X", "010006700002", null, null, null, (ct) => getFromDict(ct, "osn_ident")),
                    crt("Y", "010006800002", null, "d", null, null),
                    crt("Z", "010006900002", null, null, null, null),
                    crt("AA", "010010000002", null, null, null, null),
                    crt("AB", "010009800002", null, null, null, null),
                    crt("AC", "010009700002", null, null, null, null)
                };
            }

            /// <summary>
            /// The base returns null, so a derived class must override this before execOrganization
            /// runs.
            /// </summary>
            protected virtual IEnumerable<IList<Cell>> RowsOrganization
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// The page test is on the raw row, so any non-empty row gets a page even if no
            /// template column matched. After the cells are written, beneficiaries are attached
            /// only when column B yielded a reference, and afterOrganization then writes the owner
            /// type, residences and TINs.
            /// </summary>
            protected void execOrganization()
            {
                foreach (IList<Cell> row in RowsOrganization)
                {
                    IList<cellType> seri = getJunction(row, partOrganization);
                    if (row.Any<Cell>())
                    {
                        int idxPage = newDynaPage(cOrgIndixKey);
                        beforeOrganization(idxPage);
                        seri.ForEach<cellType>(ct => CellDataToDB(ct, idxPage, 0));
                        if ( !string.IsNullOrEmpty(_benefitorNo))
                        {
                            writeBenefitors(idxPage);
                        }

                        afterOrganization(idxPage);
                    }
                }
            }

            /// <summary>
            /// Finds every beneficiary-sheet row whose column A equals the organisation's
            /// reference. Each match gets its own dynamic row under 010001600000 on the
            /// organisation's page. The query is lazy, so the sheet is read when the loop runs, and
            /// a reference with no match adds nothing.
            /// </summary>
            private void writeBenefitors(int idxPage)
            {
                if (null == _benefitorNo || string.IsNullOrEmpty(_benefitorNo)) return;
                IEnumerable<IList<Cell>> benefitors = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => "Часть III - Бенефициары" == sd.Name))
                    .Select(s => (s.OfType<Cell>()).ToList<Cell>())
                    .Where(c => _benefitorNo == valueOfCell("A", c));
                foreach (var benefitor in benefitors)
	            {
                    IList<cellType> seri = getJunction(benefitor, partBenefitors);
                    int idxRow = newDynaRowNo("010001600000", idxPage);
                    // This must be set before this beneficiary's cells are written, because the
                    // column C functions in setAPartBenefitors read it. They use it to choose
                    // between 010001600003, for a non-organisation, and 010001600002, for an
                    // organisation, and the other key gets an empty string.
                    isBenefitorOrganization = string.Equals(cOrg, extractColumnValue(benefitor, "B"), StringComparison.CurrentCultureIgnoreCase);
                    seri.ForEach<cellType>(ct => CellDataToDB(ct, idxPage, idxRow));
	            }
            }

            
            /// <summary>
            /// Resets only the organisation state: the beneficiary reference, the residence
            /// countries and the TINs.
            /// </summary>
            private void beforeOrganization(int idxPage)
            {
                _benefitorNo = string.Empty;
                _resCountry = new List<string>();
                _nfoTins = new List<infoTIN>();
                
            }
            
            /// <summary>
            /// Follows the same pattern as afterIndividual with owner type Organisation, but
            /// appends only residence countries (taken from _resCountry) and TINs.
            /// </summary>
            private void afterOrganization(int idxPage)
            {
                setCellValues(idxPage, 0, new Dictionary<string,string>(){
                        {"010000500003",cOrg}
                        ,{"010000500002",getFromDict(cOrg, "dict_vlad_type")}
                    });
                foreach (string val in _resCountry)
                {
                    string ln = val;
                    setCellValues(idxPage,newDynaRowNo("010001300000",idxPage), new Dictionary<string, string>()
                        {
                            {"010001300003",ln},{"010001300002",getFromDict(ln, "d05")}
                        });
                }

                foreach (infoTIN val in _nfoTins)
                {
                    infoTIN ln = val;
                    setCellValues(idxPage,newDynaRowNo("010001200000",idxPage), new Dictionary<string, string>()
                        {
                           {"010001200002",ln.tin},{"010001200004",ln.state},{"010001200003",getFromDict(ln.state, "d05")}
                        });
                }
                
            }

            /// <summary>
            /// Each beneficiary is written at its own dynamic row. Column C goes to one of two keys
            /// depending on isBenefitorOrganization. Columns H, M and Q store the raw list and also
            /// its ';'-joined translations, and columns O and P are stored as converted dates.
            /// </summary>
            protected virtual ColRefDBType[] setAPartBenefitors()
            {
                return new ColRefDBType[]
                {
                    crt("B", "010001600001", null, null, null, null),
                    crt("C", "010001600003", null, null, null, (ct) => !isBenefitorOrganization ? extractValue(ct) : string.Empty),crt("C", "010001600002", null, null, null, (ct) => isBenefitorOrganization ? extractValue(ct) : string.Empty),
                    crt("D", "010001600004", null, null, null, null),
                    crt("E", "010001600005", null, null, null, null),
                    crt("F", "010001600006", null, null, null, null),
                    crt("G", "010001600007", null, null, null, null),
                    crt("H", "010001600008", null, null, null, null),crt("H", "010001600013", null, null, null, getCountris),
                    crt("I", "010001600009", null, null, null, null),
                    crt("J", "010001600010", null, null, null, null),
                    crt("K", "010001600011", null, null, null, null),
                    crt("L", "010001600014", null, null, null, null),
                    crt("M", "010001600020", null, null, null, null),crt("M", "010001600015", null, null, null, getDuls),
                    crt("N", "010001600016", null, null, null, null),
                    crt("O", "010001600017", null, null, null, getMultyDates),
                    crt("P", "010001600018", null, null, null, getMultyDates),
                    crt("Q", "010001600021", null, null, null, null),crt("Q", "010001600019", null, null, null, getCountris)
                };
            }

            /// <summary>
            /// Trims each ';'-separated piece, converts it with ExcelUtils.dateAsStr and rejoins
            /// with ';'. The number and order of pieces are kept, including empty ones.
            /// </summary>
            private string getMultyDates(cellType ct)
            {
                string val = extractValue(ct);
                string[] dals = val.Split(';');
                string[] emptyed = dals.Select(s => s.Trim()).ToArray<string>();
                return string.Join(";", emptyed.Select(ExcelUtils.dateAsStr));
            }
            
            /// <summary>
            /// Translates each trimmed piece through "kod_dul" and rejoins with ';'. Example: "A;
            /// B" becomes the lookup of "A", then ";", then the lookup of "B".
            /// </summary>
            private string getDuls(cellType ct)
            {
                string val = extractValue(ct);
                return string.Join(";", val.Split(';').Select(s=>getFromDict(s.Trim(),"kod_dul")));
            }

            /// <summary>
            /// Works like getDuls but uses the "d05" dictionary for each piece.
            /// </summary>
            private string getCountris(cellType ct)
            {
                string val = extractValue(ct);
                return string.Join(";", val.Split(';').Select(s=>getFromDict(s.Trim(),"d05")));
            }
            
            /// <summary>
            /// Column E is not mapped. Columns C and G follow the text/code pairing, using
            /// "dict_pool_type" and "d07".
            /// </summary>
            protected virtual ColRefDBType[] setPartGroupped()
            {
                return new ColRefDBType[]
                {
                    crt("C", "020000200003", null, null, null, null),crt("C", "020000200002", null, null, null, getGroupTyp),                  
                    crt("D", "020000900002", null, null, null, null),
                    crt("F", "020001100002", null, "n", null, null),
                    crt("G", "020001200003", null, null, null, null), crt("G", "020001200002", null, null, null, getValCode)
                };
            }
            private string getValCode(cellType ct)
            {
                return getFromDict(ct, "d07");
            }
            
            private string getGroupTyp(cellType ct)
            {
                return getFromDict(ct, "dict_pool_type");
            }
          
            /// <summary>
            /// The base returns null, so a derived class must override this before execGroupped
            /// runs.
            /// </summary>
            protected virtual IEnumerable<IList<Cell>> RowsGroupped
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// A local key, 020000000000, hides the class constant, so grouped-account pages get
            /// their own key. Every row gets a page without a matched-cell check, and all its cells
            /// go to row 0.
            /// </summary>
            protected void execGroupped()
            {
                string cOrgIndixKey = "020000000000";
                foreach (IList<Cell> row in RowsGroupped)
                {
                    IList<cellType> seri = getJunction(row, partGroupped);
                    int idxPage = newDynaPage(cOrgIndixKey);
                    seri.ForEach<cellType>(ct => CellDataToDB(ct, idxPage, 0));
                }
            }

            /// <summary>
            /// The base returns null, so a derived class must override this. execSponsors reads it
            /// twice, so it should return the same row each time.
            /// </summary>
            protected virtual IList<Cell> RowSponsor
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// Writes the sponsor row to page 0, row 0, next to the sender data, and an empty row
            /// writes nothing. LoadNullGiins must run beforehand if column B is to trigger a null
            /// report.
            /// </summary>
            protected void execSponsors()
            {
                if (RowSponsor.Any<Cell>())
                {
                    IList<cellType> seri = getJunction(RowSponsor, partSponsors);
                    seri.ForEach<cellType>(ct => CellDataToDB(ct, 0, 0));
                }
            }
            #endregion
            #region жроба
            /// <summary>
            /// Replaces the residence list instead of extending it. An empty string gives one empty
            /// entry, which afterIndividual still writes as a row.
            /// </summary>
            protected void setTaxResidens(cellType ct)
            {
                string val = extractValue(ct);
                _residens = val.Split(';').Select(s => s.Trim()).ToList<string>();
            }

            /// <summary>
            /// The reference is trimmed here. writeBenefitors compares it with column A of the
            /// beneficiary sheet by exact string equality.
            /// </summary>
            protected void setBenefitorNo(cellType ct)
            {
                _benefitorNo = extractValue(ct).Trim();
            }
            /// <summary>
            /// Organisation counterpart of setTaxResidens; its list is written by
            /// afterOrganization.
            /// </summary>
            protected void setResCountry(cellType ct)
            {
                string val = extractValue(ct);
                _resCountry = val.Split(';').Select(s => s.Trim()).ToList<string>();
            }
            /// <summary>
            /// Replaces the citizenship list for the current individual, one trimmed entry per
            /// ';'-separated piece.
            /// </summary>
            protected void setCitsheps(cellType ct)
            {
                string val = extractValue(ct);
                _citShip = val.Split(';').Select(s => s.Trim()).ToList<string>();
            }
            #endregion
            #region Модель
            /// <summary>
            /// One identity document, filled position by position from columns AD to AI.
            /// </summary>
            protected class infoDUL { public string name, code, nom, date, term, state; }
            /// <summary>
            /// Uses the same grow-and-assign scheme as internalTIN, applied to _duls. The six
            /// columns can therefore arrive in any order, and a shorter column leaves the later
            /// documents' fields null. _duls must already exist.
            /// </summary>
            private void internalDUL(cellType ct, Action<infoDUL, string> valSetter)
            {
                string val = extractValue(ct);
                string[] values = val.Split(';');
                while (_duls.Count<values.Length) _duls.Add(new infoDUL());
                for (int i=0; i<values.Length; i++)
                {
                    valSetter(_duls[i],(null==values[i]?string.Empty:values[i].Trim()));
                }
            }

            protected void dulMName(cellType ct)
            {
                internalDUL(ct, (dul, s) => dul.name = s);
            }

            protected void dulCode(cellType ct)
            {
                internalDUL(ct, (dul, s) => dul.code = s);
            }

            protected void dulNom(cellType ct)
            {
                internalDUL(ct, (dul, s) => dul.nom = s);
            }

            /// <summary>
            /// Each date piece is converted here, so afterIndividual writes it unchanged.
            /// </summary>
            protected void dulDate(cellType ct)
            {
                internalDUL(ct, (dul, s) => dul.date = ExcelUtils.dateAsStr(s));
            }

            protected void dulTerm(cellType ct)
            {
                internalDUL(ct, (dul, s) => dul.term = ExcelUtils.dateAsStr(s));
            }

            protected void dulState(cellType ct)
            {
                internalDUL(ct, (dul, s) => dul.state = s);
            }
            #endregion
            #region

            /// <summary>
            /// Appends a dynamic sheet under pageKey through docManager and returns its index,
            /// which callers then use as the page number.
            /// </summary>
            private int newDynaPage(string pageKey)
            {
                return docManager.appendDynaSheet(pageKey);
            }

            /// <summary>
            /// Appends a dynamic row under rowKey on page pageNo and takes the last number in the
            /// resulting dynamics list as the new row's number. Callers therefore depend on the
            /// appended row coming last.
            /// </summary>
            private int newDynaRowNo(string rowKey, int pageNo=0)
            {
                IEnumerable<int> withOut = docManager.appendDynaRow(rowKey,pageNo).GetDynamicsList();
                return withOut.Last<int>();
            }
            #endregion
            #region Модель 
            /// <summary>
            /// Per-row state shared between the handlers and the after* and writeBenefitors
            /// methods. It is meaningful only between a before* call and the matching after* call.
            /// </summary>
            private bool isBenefitorOrganization;
            protected string _benefitorNo;
            protected IList<string> _resCountry;
            protected IList<string> _citShip;
            protected IList<infoDUL> _duls;
            protected IList<string> _residens;
            #endregion

            /// <summary>
            /// Builds all six templates after the base constructor has run. Because the set*
            /// methods are virtual, an override runs before any derived constructor body and cannot
            /// rely on state set there.
            /// </summary>
            public Fatca(SpreadsheetDocument xlDoc) : base(xlDoc)
            {
                partGroupped = setPartGroupped();
                partBenefitors = setAPartBenefitors();
                partAbout = setPartAbout();
                partSponsors = setPartSponsors();
                partIndividual = setPartIndividual();
                partOrganization = setAPartOrganization();
            }

            /// <summary>
            /// Same as the other constructor, but also passes the report parameters to the base.
            /// </summary>
            public Fatca(SpreadsheetDocument xlDoc,ExcelRepParams Rp) : base(xlDoc,Rp)
            {
                partGroupped = setPartGroupped();
                partBenefitors = setAPartBenefitors();
                partAbout = setPartAbout();
                partSponsors = setPartSponsors();
                partIndividual = setPartIndividual();
                partOrganization = setAPartOrganization();
            }

            protected override sheetDescriptor[] setSheetDescriptors()
            {
                return descXlBooks;
            }

            /// <summary>
            /// Returns an empty template, so no column of the null-reporting sheet maps to any key.
            /// </summary>
            protected ColRefDBType[] setPartNulls()
            {
                return new ColRefDBType[]
                {
                };
            }

        }
    }
}
