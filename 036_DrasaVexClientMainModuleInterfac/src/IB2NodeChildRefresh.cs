/*
 * Declares a navigator refresh whose item type defaults to DocumentVersion and Navigator combined
 * as flags.
 */
using System;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IB2NodeChildRefresh  
	{
		void RefreshNavigator(Guid? docId = null, Guid? navigatorId = null, NavigatorItemType itemType = NavigatorItemType.DocumentVersion | NavigatorItemType.Navigator, bool showKrutilka = false);
	}
}
