/*
 * Describes one form version as a read-only CSLA object that has no fetch code of its own, so the
 * SQL Server factory named in its attribute fills its values. Most values are registered managed
 * properties read through GetProperty. Term is built on each read from the begin and end dates,
 * and Dummy is a plain field that callers may set even though the object is otherwise read-only.
 */
using System;
using Csla;

namespace DrasaVex.Domain.ReportForms.Info
{
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.NameVersionFormsInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class NameVersionFormsInfo : ReadOnlyBase<NameVersionFormsInfo>
    {
        #region Registered Properties

   		public static readonly PropertyInfo<Guid> propId = RegisterProperty<Guid>(p => p.Id, "GUID");
        public Guid Id
        {
            get { return GetProperty<Guid>(propId); }
        }

		public static readonly PropertyInfo<string> propDescription = RegisterProperty<string>(p => p.Description, "Описание типа");
        public string Description
        {
            get { return GetProperty<string>(propDescription); }
        }

		public static readonly PropertyInfo<string> propTypeName = RegisterProperty<string>(p => p.TypeName, "Системное наименование типа");
        public string TypeName
        {
            get { return GetProperty<string>(propTypeName); }
        }

		public static readonly PropertyInfo<string> propRegularName = RegisterProperty<string>(p => p.RegularName, "Наименование типа");
        public string RegularName
        {
            get { return GetProperty<string>(propRegularName); }
        }

		public static readonly PropertyInfo<string> propKND = RegisterProperty<string>(p => p.KND, "КНД");
        public string KND
        {
            get { return GetProperty<string>(propKND); }
        }

		public static readonly PropertyInfo<DateTime> propBeginDate = RegisterProperty<DateTime>(p => p.BeginDate, "Начало действия");
        public DateTime BeginDate
        {
            get { return GetProperty<DateTime>(propBeginDate); }
        }

		public static readonly PropertyInfo<DateTime?> propEndDate = RegisterProperty<DateTime?>(p => p.EndDate, "Окончание действия");
        public DateTime? EndDate
        {
            get { return GetProperty<DateTime?>(propEndDate); }
        }

		public static readonly PropertyInfo<string> propTerm = RegisterProperty<string>(p => p.Term, "Срок действия");
        public string Term
        {
            // Term is computed on every read rather than loaded into propTerm, so it always
            // follows the current BeginDate and EndDate.
            get { return getTerm(); }
        }
		private string getTerm() 
		{
			// Both dates use the current culture's short date format; when EndDate is null the
			// text ends with the separator, so an open-ended version reads as the begin date
			// followed by " - ".
			return BeginDate.ToShortDateString() + " - " + (EndDate.HasValue? EndDate.Value.Date.ToShortDateString(): string.Empty);
		}
         
		public static readonly PropertyInfo<bool> propDummy = RegisterProperty<bool>(p => p.Dummy, "Выбор");
        /// <summary>
        /// Kept outside the managed property store, so it can be set on this read-only object
        /// without going through CSLA authorization or rules.
        /// </summary>
        private bool fDummy = false;
        public bool Dummy
        {
            get { return fDummy;}
            set {fDummy = value;}
        }

		#endregion

		#region Constructors

		public NameVersionFormsInfo() : base() { }

		#endregion
	}
}
