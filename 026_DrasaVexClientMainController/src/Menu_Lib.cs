/*
 * Keeps one form object and forwards menu-setting calls to its Menu_Set, bound at run time;
 * save_form must run first or calls return false.
 */
namespace DrasaVex.Client.Main.Controller
{
    public static class Menu_Lib
    {
        private static dynamic main_form;

        public static void save_form(dynamic form)
        {
            main_form = form;
        }

        public static bool call_menu_set(string doc_id = "", string doc_type = "", bool is_big_part = false, string part_code = "", bool read_only = false)
        {
            return (main_form != null ? main_form.Menu_Set(doc_id, doc_type, is_big_part, part_code, read_only) : false);
        }
    }
}
