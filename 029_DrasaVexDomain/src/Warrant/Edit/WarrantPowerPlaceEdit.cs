/*
 * Holds one editable row of a warrant: its own key, the warrant's key, INN, KPP and OKATO strings,
 * and a list of integer power codes. WarrantPowerPlaceEditList collects these rows. Every value is
 * kept in CSLA's managed field storage through a registered property. The ObjectFactory attributes
 * send data-portal work for the row and for the list to two separately named SQL Server factory
 * types. MarkChild lets code outside the class flag a row as a child before it goes into the list.
 */
using System;
using System.Collections.Generic;

using Csla;
using Csla.Server;
using DrasaVex.CoreLib;

namespace DrasaVex.Domain.Warrant.Edit
{
    /// <summary>
    /// Таблица субъектов доверенности при редактировании
    /// </summary>
    [Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Edit.WarrantPowerPlaceEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class WarrantPowerPlaceEdit : BusinessBase<WarrantPowerPlaceEdit>
	{
        #region Свойства

        /// <summary>
        /// ID
        /// </summary>
		public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
		public System.Guid Id
		{
			get { return GetProperty(IdProperty); }
			set { SetProperty(IdProperty, value); }
		}
        
        /// <summary>
        /// ID доверенности
        /// </summary>
		public static readonly PropertyInfo<System.Guid> WarrantIdProperty = RegisterProperty<System.Guid>(c => c.WarrantId);
		/// <summary>
		/// Key of the owning warrant, kept as a plain Guid; the row holds no reference to a warrant
		/// object.
		/// </summary>
		public System.Guid WarrantId
		{
            get { return GetProperty(WarrantIdProperty); }
			set { SetProperty(WarrantIdProperty, value); }
		}

        /// <summary>
        /// ИНН   
        /// </summary>
		public static readonly PropertyInfo<System.String> InnProperty = RegisterProperty<System.String>(c => c.Inn);
		public System.String Inn
		{
            get { return GetProperty(InnProperty); }
			set { SetProperty(InnProperty, value); }
		}

        /// <summary>
        /// КПП   
        /// </summary>
        public static readonly PropertyInfo<System.String> KppProperty = RegisterProperty<System.String>(c => c.Kpp);
		public System.String Kpp
		{
            get { return GetProperty(KppProperty); }
			set { SetProperty(KppProperty, value); }
		}

        /// <summary>
        /// ОКАТО   
        /// </summary>
        public static readonly PropertyInfo<System.String> OkatoProperty = RegisterProperty<System.String>(c => c.Okato);
		public System.String Okato
		{
            get { return GetProperty(OkatoProperty); }
			set { SetProperty(OkatoProperty, value); }
		}

        /// <summary>
        /// Коды полномочий
        /// </summary>
        public static readonly PropertyInfo<List<int>> PowerListProperty = RegisterProperty<List<int>>(c => c.PowerList);
        /// <summary>
        /// The codes are held in an ordinary List&lt;int&gt;. Adding or removing items in place
        /// does not pass through SetProperty, so no rule check, dirty marking or PropertyChanged
        /// follows from it. Only assigning a different list through this setter goes through CSLA's
        /// change tracking.
        /// </summary>
        public List<int> PowerList
        {
            get { return GetProperty(PowerListProperty); }
            set { SetProperty(PowerListProperty, value); }
        }

        #endregion

        #region Методы

        /// <summary>
        /// Public wrapper around the protected MarkAsChild, so a factory or owner outside the class
        /// can mark the row as a child. CSLA then rejects a direct Save on the row, and the row has
        /// to be saved through the list that owns it.
        /// </summary>
        public void MarkChild()
        {
            MarkAsChild();
        }

        #endregion
	}
}
