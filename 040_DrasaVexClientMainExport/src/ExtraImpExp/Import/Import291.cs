
/*
 * Form-291 importer: dictExpImp291, with docPredstCell a full 28-character code that setCellValue
 * writes unchanged.
 */
namespace DrasaVex.Client.Main.Export.ExtraImpExp.Import {
    class Import291 : ExtraImport {

        protected override string docPredstCell {
            get { return "6000061000020000000000000000"; }
        }
        protected override DictExpImp FillDict() {
            return new dictExpImp291();
        }
    }
}
