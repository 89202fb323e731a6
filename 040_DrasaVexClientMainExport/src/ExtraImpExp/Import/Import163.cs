
/*
 * Form-163 importer: a dictExpImp163 dictionary plus two transferToNewPage calls, each given two
 * 12-character keys.
 */
namespace DrasaVex.Client.Main.Export.ExtraImpExp.Import {
    internal class Import163 : ExtraImport {

        protected override DictExpImp FillDict() {
            var p = new dictExpImp163();
            p.transferToNewPage("020000000000", "030000000000");
            p.transferToNewPage("040000000000", "050000000000");
            return p;
        }
    }
}
