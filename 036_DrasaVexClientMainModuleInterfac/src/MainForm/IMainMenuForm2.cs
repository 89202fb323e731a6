/*
 * Declares menu registration for the main form. It registers or unregisters a BarItem and links an
 * item before or after a named entry under a parent menu path, optionally starting a group.
 */
using DevExpress.XtraBars;

namespace DrasaVex.Client.Main.Module.Interface.MainForm
{
	public interface IMainMenuForm2
	{
		BarItem RegisterMenuItem(BarItem aItem);
		
		void UnregisterMenuItem(BarItem aItem);
		
		BarItemLink AddMenuItemLinkBefore(BarItem aAddingItem, string aParentMenuPath,
			string aInsertBefore = null, bool aBeginsGroup = false);
		
		BarItemLink AddMenuItemLinkAfter(BarItem aAddingItem, string aParentMenuPath, 
			string aInsertAfter = null, bool aBeginsGroup = false);
    }
}
