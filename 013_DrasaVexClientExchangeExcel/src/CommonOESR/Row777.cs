/*
 * An abstract spreadsheet row built from one sheet's cells. It reads single values by cell key and
 * lazily parses prefixed groups of cells into edit lists: control persons, addresses, two
 * citizenship lists and documents. Each list is cached in a field the first time it is read. The
 * protected getters join one property from a list, and isIndividual picks between the individual
 * and the other citizenship list. initOvers builds one output row per control person and passes
 * each row to the subclass's setOversStringArray to fill.
 */
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.CrsDocument.Massive;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.CommonOESR
{
    public abstract class Row777 : crsRow
    {
        /// <summary>
        /// The signature matches the constructor's parameters, so a subclass constructor can be
        /// supplied as a factory for rows.
        /// </summary>
        public delegate Row777 CreateRow777(int SheetNo, List<CrsCell> crsCells);

        public List<CrsCell> Cells;
        /// <summary>
        /// These caches stay null until their property is first read; each property then builds its
        /// list once and reuses it.
        /// </summary>
        private CrsControlPersonEditList _ctrlPerson;          
        private CrsAddressEditList _address;                  
        private CrsCitizenshipFlEditList _flCitizenship;
        private CrsCitizenshipUlEditList _ylCitizenship;
        private CrsDulEditList _ylDuls;

        /// <summary>
        /// The subclass writes the fields for one control person into str, which is already in the
        /// list returned by initOvers.
        /// </summary>
        protected abstract void setOversStringArray(int rowNo, string[] str, CrsControlPersonEdit e);

        public Row777(int SheetNo, List<CrsCell> crsCells)
            : base(SheetNo)
        {
            _flCitizenship = null;
            _ylCitizenship = null;
            _ctrlPerson = null;
            _address = null;
            Cells = crsCells;
        }

        protected override bool getIsIndividual()
        {
            // Only the cell value is uppercased before the comparison. A missing cell reaches
            // ToUpper as an empty string, not null.
            return cIndividual.Equals(crsExtractValue("1:21:3").ToUpper());
        }

        protected override string crsExtractValue(string cellKey)
        {
            // The sheet number is appended before unpacking, so "1:21:3" on sheet 2 becomes
            // "1:21:3:2" and is then converted to the stored CellKey form.
            cellKey = cellKey + ":" + SheetNum;
            string key = CrsSheet.UnPackKey(cellKey);
            // If several cells share the key, the first one wins; a missing cell yields an empty
            // string instead of null.
            CrsCell ret = Cells.FirstOrDefault(c => c.CellKey.Equals(key));
            return ret == null ? string.Empty : ret.CellValue;
        }

        protected string getResidency()
        {            
            if (isIndividual)
            {
                return exceJoin(flCitizenship.Select(s => s.CitizenShip));  
            }
            else return exceJoin(ylCitizenship.Select(s => s.CitizenShip));
        }

        protected string getResIndiciaEnt()
        {
            // Only the non-individual list carries this value; individuals get an empty string.
            if (isIndividual) return string.Empty;
            else return exceJoin(ylCitizenship.Select(s => s.DetectionCode));
        }

        protected string getOrgID()
        {
            if (isIndividual)
            {
                return exceJoin(flCitizenship.Select(s => s.Id));
            }
            else return exceJoin(ylCitizenship.Select(s => s.Id));
        }

        protected string getTypeID()
        {
            if (isIndividual)
            {
                return exceJoin(flCitizenship.Select(s => s.IdType));
            }
            else return exceJoin(ylCitizenship.Select(s => s.IdType));
        }

        protected string getNotReasonCode()
        {
            if (isIndividual)
            {
                return exceJoin(flCitizenship.Select(s => s.ReasonNoIdCode));
            }
            else return exceJoin(ylCitizenship.Select(s => s.ReasonNoIdCode));
        }

        protected string rqOffshoreResult()
        {
            // Only individuals carry an offshore result; for other rows the value is left empty.
            if (isIndividual)   
            {
                return exceJoin(flCitizenship
                     .Select(s => s.ResultCodeOffshore));
            }
            else return string.Empty;
        }

        protected string getDetectionCode()
        {
            if (isIndividual)
            {
                return exceJoin(flCitizenship.Select(s => s.IsSpy));
            }
            else return string.Empty;
        }

        protected string getNotReasonDesc()
        {
            if (isIndividual)
            {
                return exceJoin(flCitizenship.Select(s => s.ReasonNoIdDesc));
            }
            else return exceJoin(ylCitizenship.Select(s => s.ReasonNoIdDesc));            
        }

        protected string getAddrFree()
        {
            return exceJoin(address.Select(a => a.FreeAddress));
        }

        protected string getAddrFreeDop()
        {
            return exceJoin(address.Select(a => a.FixAddressAdd));
        }

        protected string getAddrFix()
        {
            return exceJoin(address.Select(a => a.FixAddress));
        }

        protected string getContryCode()
        {
            return exceJoin(address.Select(a => a.CountryCode));
        }

        protected string getAddrType()
        {
            return exceJoin(address.Select(a => a.AddressType));
        }

        protected string getAbsID()
        {
            // Unlike the list getters, this reads one fixed cell on the row's sheet.
            return crsExtractValue("1:96:0");
        }

        protected string getAbsID_Owner()
        {
            return crsExtractValue("1:97:0");
        }

        protected string getRequwestResult()
        {
            if (isIndividual)
            {
                return exceJoin(flCitizenship.Select(s => s.ResultCode));
            }
            else return exceJoin(ylCitizenship.Select(s => s.ResultCode));
        }

        protected string getResIndiciaInd()
        {
            if (isIndividual)
            {
                return exceJoin(flCitizenship.Select(s => s.DetectionCode));
            }
            else return string.Empty;
        }

        public override IList<IList<string>> initOvers(int rowNo, Func<string[]> rowFactory)
        {
            IList<IList<string>> list = new List<IList<string>>();
            // Produces one row per control person, so an empty list gives an empty result. Each
            // row is added before filling, and the subclass fills it in place through the same
            // reference.
            foreach (CrsControlPersonEdit e in ctrlPerson)
            {
                var row = rowFactory();
                list.Add(row);
                setOversStringArray(rowNo, row, e);
            }
            return list;
        }
        /// <summary>
        /// Both entity kinds share the same per-person layout, so each delegates to initOvers.
        /// </summary>
        public override IList<IList<string>> initYurOvers(int rowNo, Func<string[]> rowFactory)
        {
            return initOvers(rowNo, rowFactory);
        }
        public override IList<IList<string>> initFizOvers(int rowNo, Func<string[]> rowFactory)
        {
            return initOvers(rowNo, rowFactory);
        }
        public CrsControlPersonEditList ctrlPerson
        {
            get
            {
                // The list is built on first access from every cell whose key starts with the
                // prefix. ToDictionary throws if two matching cells have the same CellKey.
                if (null == _ctrlPerson)
                {
                    String nme = "0100053";
                    // ToEntity receives the prefix and the sheet number along with the
                    // key-to-value map, so the key layout stays inside the list type.
                    _ctrlPerson = CrsControlPersonEditList.ToEntity(nme, SheetNum, Cells.Where(w => w.CellKey.StartsWith(nme)).ToDictionary(k => k.CellKey, v => v.CellValue));
                }
                return _ctrlPerson;
            }
        }
        public CrsAddressEditList address
        {
            get
            {
                if (null == _address)
                {
                    String nme = "0100043";
                    // The address getters above all read from this one list, so their joined
                    // outputs follow the same element order.
                    _address = CrsAddressEditList.ToEntity(nme, SheetNum, Cells.Where(w => w.CellKey.StartsWith(nme)).ToDictionary(k => k.CellKey, v => v.CellValue));
                }
                return _address;
            }
        } 
        public CrsCitizenshipFlEditList flCitizenship
        {
            get
            {
                // Built at most once per row. Its entries feed every individual branch of the
                // citizenship getters.
                if (null == _flCitizenship)
                {
                    String nme = "0100063";
                    _flCitizenship = CrsCitizenshipFlEditList.ToEntity(nme, SheetNum, 
                            Cells.Where(w => w.CellKey.StartsWith(nme))
                                 .ToDictionary(k => k.CellKey, v => v.CellValue));
                }
                return _flCitizenship;
            }
        }

        public CrsCitizenshipUlEditList ylCitizenship
        {
            get
            {
                // This is the list used when isIndividual is false. It feeds the residency, ID,
                // reason and result getters.
                if (null == _ylCitizenship)
                {
                    String nme = "0100073";
                    _ylCitizenship = CrsCitizenshipUlEditList.ToEntity(nme, SheetNum,
                            Cells.Where(w => w.CellKey.StartsWith(nme))
                                 .ToDictionary(k => k.CellKey, v => v.CellValue));
                }
                return _ylCitizenship;
            }
        }

        public CrsDulEditList ylDuls
        {
            get
            {
                if (null == _ylDuls)
                {
                    // Built from its own key prefix in the same way as the other lazy lists.
                    String nme = "0100566";
                    _ylDuls = CrsDulEditList.ToEntity(nme, SheetNum,
                            Cells.Where(w => w.CellKey.StartsWith(nme))
                                 .ToDictionary(k => k.CellKey, v => v.CellValue));
                }
                return _ylDuls;
            }
        }
    }
}
