
/*
 * Form-278 importer; its dictionary is a new dictExpImp278.
 */
namespace DrasaVex.Client.Main.Export.ExtraImpExp.Import {
    internal class Import278 : ExtraImport {

        protected override DictExpImp FillDict() {
            return new dictExpImp278();
        }
    }
}
