
/*
 * Form-167 importer; its dictionary is a new dictExpImp167.
 */
namespace DrasaVex.Client.Main.Export.ExtraImpExp.Import {
    internal class Import167 : ExtraImport {

        protected override DictExpImp FillDict() {
            return new dictExpImp167();
        }
    }
}
