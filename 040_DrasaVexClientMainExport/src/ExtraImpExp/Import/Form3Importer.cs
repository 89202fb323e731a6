/*
 * Loads only the header block of an import file into a key-to-value map, reusing
 * ExtraImport.readHeader on a code page 866 reader. The constructor reads the file at once, and
 * newForm3Importer turns any exception from opening or reading into a null result. A header
 * failing readHeader's checks leaves header null with no error recorded, since no ImportResult is
 * passed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DrasaVex.Domain.Enums;
using System.Text;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Import {
    public class Form3Importer {
        string fileName;

        public PeriodType PeriodType;
        public DateTime LastPeriodDay;
        public string IdFile;
        public string IdPol;

        public string IdDoc;
        public DateTime DateDoc;
        public string INN;
        public string KPP;

        public string periodPrizn;
        public int periodNom;
        public string periodYear;
        public string KND;
        public string VersForm;

        public IDictionary<string, string> header; //name -> value

        public static Form3Importer newForm3Importer(string aFileName) {
            try {
                return new Form3Importer(aFileName);
            }
            catch (Exception) {
                return null;
            }
        }
        public Form3Importer(string aFileName) {
            this.fileName = aFileName;
            loadHeader();
        }

        public void loadHeader() {
            using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read), Encoding.GetEncoding(866))) {
                this.header = ExtraImport.readHeader(sr, null);
            }
        }
    }
}
