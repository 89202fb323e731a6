
/*
 * Form-174 importer; its dictionary is a new dictExpImp174.
 */
namespace DrasaVex.Client.Main.Export.ExtraImpExp.Import {
    internal class Import174 : ExtraImport {

        protected override DictExpImp FillDict() {
            return new dictExpImp174();
        }
    }
}
