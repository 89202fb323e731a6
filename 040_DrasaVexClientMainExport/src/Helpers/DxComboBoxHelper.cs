using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Export.Helpers
{
	/// <summary>
	/// Адаптер, обертывающий DevExpress.XtraEditors.ComboBoxEdit, позволяет использовать
	/// DevExpress.XtraEditors.ComboBoxEdit как выпадающий список, в котором каждый
	/// элемент имеет идентификатор-Key. Важно понимать, что работа идет с базовым
	/// компонентом и все изменения в его свойствах, условиях и проч. будут корректно отражаться
	/// в адаптере, могут потребоваться только некоторые действия по синхронизации между ними.
	///	К основным задачам компоненты относятся добавление такого элемента как Key, и
	///	ассоциированный с ним элемент в списке элементов. Также некоторые методы
	///	позволяют быстро синхронизировать элементы, выделенные в DxComboBoxHelper,
	///	с элемента в DevExpress.XtraEditors.ComboBoxEdit.
	/// </summary>
	/// <typeparam name="TKey">Тип значения идентификаторов элементов.</typeparam>
	/// <example>
	///	<code>
	///	var enCmp = new DevExpress.XtraEditors.ComboBoxEdit();
	///	var enHelp = new DxComboBoxHelper<int>(enCmp);
	///	
	/// static void showKindOfPeople(int aKind)
	/// {
	///		var friends = new DxComboBoxItems<int>();
	/// 	friends.Add(0, "Мои хорошие друзья");
	/// 	friends.Add(1, "Коллеги");
	/// 	friends.Add(2, "Кунаки");
	///		friends.DefaultKey = 1; // Если ничего не выбирать, то все равно будет Коллеги.
	///		
	///		// По окончании этих действий в компоненте будет показывать значение "Коллеги".
	///		enHelp.SetItems(friends);
	///		enHelp.SelectedKey = aKind;
	///		
	///		// Выбранный элемент можно получить так: либо нативно
	///		// string rNativeString = enCmp.GetDisplayText();
	///		// либо средствами DxComboBoxHelper.
	///		string rFriendsKind = enHelp.SelectedCaption;
	///	}
	///	</code>
	/// </example>
	public class DxComboBoxHelper<TKey> where TKey : IEquatable<TKey>
	{
		/// <summary>
		/// The helper does not own the editor; any other change to its items will break the
		/// index-to-key matching kept here.
		/// </summary>
		private ComboBoxEdit fBase;
		private DxComboBoxItems<TKey> fItems;
		public DxComboBoxHelper(ComboBoxEdit aBase)
		{
			fBase = aBase;
		}

		/// <summary>
		/// Доступ к исходному компоненту.
		/// </summary>
		public ComboBoxEdit Base { get { return fBase; } }

		/// <summary>
		/// Установка списка элементов для выпадающего списка.
		/// </summary>
		/// <remarks>
		/// После вызова этого метода списки в компоненте DevExpress.XtraEditors.ComboBoxEdit
		/// и списки в адаптере DxComboBoxHelper совпадут. Если в ComboBoxEdit был выбран
		/// некоторый элемент, то он будет показываться и после обновления списка, если
		/// будут присутствовать в обоих списках.
		/// </remarks>
		/// <param name="aItems">Список элементов.</param>
		public void SetItems(DxComboBoxItems<TKey> aItems)
		{
			// The selection is taken from the old list before it is replaced, so the same key can
			// be selected again in the new list.
			bool hasSelection = false;
			TKey selectedKey = default(TKey);
			int selectedIndex = -1;
			if (fItems != null && fBase.SelectedIndex >= 0)
			{
				selectedKey = fItems.FindKeyByIndex(fBase.SelectedIndex);
				hasSelection = true;
			}
			var items = fBase.Properties.Items;
			items.BeginUpdate();
			try
			{
				// All editor items are replaced inside BeginUpdate and EndUpdate so the control
				// redraws once; EndUpdate runs even if adding fails.
				items.Clear();
				foreach (var item in aItems.Items)
				{
					items.Add(item);
				}
				fItems = aItems;
				if (hasSelection)
				{
					// If the old key is not in the new list, FindIndexByKey returns -1 and the
					// selection is cleared.
					selectedIndex = aItems.FindIndexByKey(selectedKey);
				}
				// Setting the index inside the update also clears any selection when there was
				// none before.
				fBase.SelectedIndex = selectedIndex;
			}
			finally
			{
				items.EndUpdate();
			}
		}

		/// <summary>
		/// Сброс выбора в списке.
		/// </summary>
		public void Clear()
		{
			fBase.SelectedIndex = -1;
		}

		/// <summary>
		/// Номер выбранного элемента в списке.
		/// </summary>
		/// <remarks>
		/// <para>
		/// В данном адаптере присутствуют два вида выбранных элементов: один элемент выбран в
		/// DevExpress.XtraEditors.ComboBoxEdit, второй – в DxComboBoxItems. Свойства SelectedIndex 
		/// установят или получат из DevExpress.XtraEditors.ComboBoxEdit.
		/// </para>
		/// </remarks>
		public int SelectedIndex
		{
			get { return fBase.SelectedIndex; }
			set { fBase.SelectedIndex = value; }
		}

		/// <summary>
		/// Идентификатор выбранного значения в DevExpress.XtraEditors.ComboBoxEdit.
		/// </summary>
		/// <remarks>
		///	<para>
		/// Если в DevExpress.XtraEditors.ComboBoxEdit выбран элемент, определенный
		/// с помощью DxComboBoxItems<TKey>, то данное свойство позволяет вернуть идентивикатор
		/// данного элемента. При установке идентификатора в списке DevExpress.XtraEditors.ComboBoxEdit
		/// будет выбран соответствующий элемент.
		/// </para>
		/// <para>
		/// Если список элементов установлен, но в DevExpress.XtraEditors.ComboBoxEdit
		/// ничего не выбрано, возвращается DefaultKey из DxComboBoxItems.
		/// </para>
		/// </remarks>
		public TKey SelectedKey
		{
			// With no selection this gives DefaultKey, so the caller cannot tell "nothing
			// selected" from "DefaultKey selected".
			get
			{
				if (fItems == null)
					return default(TKey);
				if (fBase.SelectedIndex < 0)
					return fItems.DefaultKey;
				else
					return fItems.FindKeyByIndex(fBase.SelectedIndex);
			}
			// An unknown key, or no items set, clears the selection rather than throwing.
			set
			{
				if (fItems != null)
				{
					fBase.SelectedIndex = fItems.FindIndexByKey(value);
				}
				else
					fBase.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Выбранный элемент типа DxComboBoxItem<TKey>.
		/// </summary>
		public DxComboBoxItem<TKey> SelectedItem
		{
			get
			{
				if (fItems == null)
					return null;
				var idx = fBase.SelectedIndex;
				// The editor index is checked against this list, since the editor may hold items
				// added past it.
				if (idx < 0 || idx >= fItems.Count)
					return null;
				return fItems.Items[idx];
			}
		}

		/// <summary>
		/// Ассоциированные с выбранным элементом данные.
		/// </summary>
		public object SelectedData
		{
			get
			{
				if (fItems == null)
					return null;
				var idx = fBase.SelectedIndex;
				if (idx < 0 || idx >= fItems.Count)
					return null;
				return fItems.Items[idx].Data;
			}
		}

		/// <summary>
		/// Надпись выбранного элемента.
		/// </summary>
		public string SelectedCaption
		{
			get
			{
				if (fItems == null)
					return null;
				var idx = fBase.SelectedIndex;
				if (idx < 0 || idx >= fItems.Count)
					return null;
				return fItems.Items[idx].Caption;
			}
		}
	}



	/// <summary>
	/// Элемент выпадающего списка для DxComboBoxHelper и DxComboBoxItems.
	/// </summary>
	public class DxComboBoxItem<TKey> where TKey : IEquatable<TKey>
	{
		/// <summary>
		/// Идентификатор данного элемента.
		/// </summary>
		public TKey Key;
		/// <summary>
		/// Отображаемое значение данного элемента.
		/// </summary>
		public string Caption;
		/// <summary>
		/// Произвольные данные, ассоциированные с данным элементом.
		/// </summary>
		public object Data;
		/// <summary>
		/// The editor shows an item through ToString, so the caption is what the user sees.
		/// </summary>
		public override string ToString()
		{
			return Caption;
		}
	}


	/// <summary>
	/// Список элементов для DxComboBoxHelper.
	/// </summary>
	/// <typeparam name="TKey">Тип идентификатора элемента.</typeparam>
	public class DxComboBoxItems<TKey> where TKey : IEquatable<TKey>
	{
		public IReadOnlyList<DxComboBoxItem<TKey>> Items { get { return fItems; } }
		private readonly List<DxComboBoxItem<TKey>> fItems = new List<DxComboBoxItem<TKey>>();
		/// <summary>
		/// конструктор.
		/// </summary>
		public DxComboBoxItems()
		{}

		/// <summary>
		/// Значение для идентификатора, которое будет собой представлять
		/// свойство SelectedKey адаптера DxComboBoxHelper, если в списке
		/// DevExpress.XtraEditors.ComboBoxEdit не было сделано выбора.
		/// </summary>
		public TKey DefaultKey = default(TKey);

		/// <summary>
		/// Добавление нового элемента в список.
		/// </summary>
		/// <param name="aKey">Идентификатор элемента.</param>
		/// <param name="aCaption">Отображаемое значение элемента.</param>
		/// <param name="aData">Произвольные данные, ассоциированные с данным элементом.</param>
		public DxComboBoxItem<TKey> Add(TKey aKey, string aCaption, object aData = null)
		{
			var rItem = new DxComboBoxItem<TKey>
			{
				Key = aKey,
				Caption = aCaption,
				Data = aData
			};
			fItems.Add(rItem);
			return rItem;
		}

		/// <summary>
		/// Добавление нового элемента в список. Удобно, когда необходимо добавлять большое
		/// количество элементов подряд, например: friends.AlsoAdd(1, "Коллеги").AlsoAdd(2, "Кунаки").AlsoAdd(3, "Соседи") и т.д.
		/// </summary>
		/// <param name="aKey">Идентификатор элемента.</param>
		/// <param name="aCaption">Отображаемое значение элемента.</param>
		/// <param name="aData">Произвольные данные, ассоциированные с данным элементом.</param>
		public DxComboBoxItems<TKey> AlsoAdd(TKey aKey, string aCaption, object aData = null)
		{
			fItems.Add(new DxComboBoxItem<TKey>
			{
				Key = aKey,
				Caption = aCaption,
				Data = aData
			});
			return this;
		}

		/// <summary>
		/// Количество элементов в списке.
		/// </summary>
		public int Count { get { return fItems.Count; } }

		/// <summary>
		/// The first item with an equal key wins when keys repeat; a missing key returns aDefault,
		/// -1 by default.
		/// </summary>
		public int FindIndexByKey(TKey aKey, int aDefault = -1)
		{
			// Key.Equals is called on the stored key, so a null stored reference key throws here.
			int i = fItems.FindIndex(t => t.Key.Equals(aKey));
			if (i < 0)
				return aDefault;
			return i;
		}

		public TKey FindKeyByIndex(int aIndex, TKey aDefault)
		{
			if (aIndex < 0 || aIndex >= fItems.Count)
				return aDefault;
			return fItems[aIndex].Key;
		}
		/// <summary>
		/// An index out of range returns DefaultKey rather than throwing.
		/// </summary>
		public TKey FindKeyByIndex(int aIndex)
		{
			if (aIndex < 0 || aIndex >= fItems.Count)
				return DefaultKey;
			return fItems[aIndex].Key;
		}
	}
}
