using System.ComponentModel;
using System.Windows.Forms;

namespace DrasaVex.Client.Security.Admin
{
    /// <summary>Binds an editable business object to a BindingSource and takes it off again, committing or undoing its edit.</summary>
    public static class BindingHelper
    {
        public static void RebindBindingSource(BindingSource source, object data)
        {
            source.RaiseListChangedEvents = false;
            source.DataSource = null;
            source.DataSource = data;
            source.RaiseListChangedEvents = true;
            source.ResetBindings(false);
        }

        /// <summary>cancel undoes the current item's edit, else it is committed; newItem (the root source) also drops the data source.</summary>
        public static void UnbindBindingSource(BindingSource source, bool cancel, bool newItem)
        {
            var current = source.Current as IEditableObject;
            source.RaiseListChangedEvents = false;
            if (newItem)
                source.DataSource = null;
            if (current != null)
            {
                if (cancel) current.CancelEdit();
                else current.EndEdit();
            }
            source.RaiseListChangedEvents = true;
        }
    }
}
