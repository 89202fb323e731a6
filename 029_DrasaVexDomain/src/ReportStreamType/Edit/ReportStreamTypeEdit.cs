/*
 * Editable reporting-stream type row with a Checked flag alongside its Id, enum kind and name.
 * Data portal operations are routed to the factory named in its attribute.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.ReportStreamType.Edit
{
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStreamType.Edit.ReportStreamTypeEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    [Serializable]
    public class ReportStreamTypeEdit : BusinessBase<ReportStreamTypeEdit>
    {

        #region Свойства

        /// <summary>
        /// Checked is a managed property like the others. Setting it to a new value through
        /// SetProperty is enough to make IsDirty true, even if nothing else about the row changes.
        /// </summary>
        public static readonly PropertyInfo<bool> CheckedProperty = RegisterProperty<bool>(c => c.Checked);
        public bool Checked
        {
            get { return GetProperty(CheckedProperty); }
            set { SetProperty(CheckedProperty, value); }
        }

        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        public System.Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }


        /// <summary>
        /// Holds the Enums.ReportStreamType value, the same kind that
        /// ReportStreamTypeInfo.GetStateOfficeNameAndCode switches on to pick a label prefix.
        /// </summary>
        public static readonly PropertyInfo<Enums.ReportStreamType> TypeEnumProperty = RegisterProperty<Enums.ReportStreamType>(c => c.TypeEnum);
        public Enums.ReportStreamType TypeEnum
        {
            get { return GetProperty(TypeEnumProperty); }
            set { SetProperty(TypeEnumProperty, value); }
        }

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(NameProperty); }
            set { SetProperty(NameProperty, value); }
        }
        #endregion
	
        

        #region Фабричные методы
 
        public ReportStreamTypeEdit()
        {
        }
            
        #endregion
    }
}
