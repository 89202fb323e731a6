/*
 * Carries a fetched document as a read-only CSLA object: identity, status, type and form codes,
 * numbering, reporting period, taxpayer, version bytes, units, the list of dynamic sections and
 * the list of cell values. Every value sits in a registered property field. The class has no data
 * portal methods of its own, so the ObjectFactory attribute makes CSLA's data portal send creation
 * and fetch to the factory type named there. Most properties expose only a getter and a few have
 * private setters. DbName and TableNo are the only ones any caller can reassign after loading.
 */
using System;
using System.Collections.Generic;
using Csla;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Document.Info.Cell;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.Document.Info
{
    /// <summary>
    /// Документ со всеми вложенными данными
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Info.DocumentInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocumentInfo : ReadOnlyBase<DocumentInfo>
    {
        #region PropertyInfo

        /// <summary>
        /// Each PropertyInfo is registered once per type as a static field; the lambda supplies the
        /// property name, and the getter reads the value stored under that entry.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Status is a raw int; no enum mapping or range check is applied here, and an unloaded
        /// value reads as 0.
        /// </summary>
        public static readonly PropertyInfo<int> StatusProperty = RegisterProperty<int>(c => c.Status);
        public int Status
        {
            get { return GetProperty(StatusProperty); }
        }

        public static readonly PropertyInfo<Guid> TypeIdProperty = RegisterProperty<Guid>(c => c.TypeId);
        public Guid TypeId
        {
            get { return GetProperty(TypeIdProperty); }
        }

        public static readonly PropertyInfo<string> TypeNameProperty = RegisterProperty<string>(c => c.TypeName);
        public string TypeName
        {
            get { return GetProperty(TypeNameProperty); }
            // Private setter, so only code inside this class could change the name; LoadProperty
            // stores the value directly.
            private set { LoadProperty(TypeNameProperty, value); }
        }

        public static readonly PropertyInfo<string> KndProperty = RegisterProperty<string>(c => c.Knd);
        public string Knd
        {
            get { return GetProperty(KndProperty); }
        }

        public static readonly PropertyInfo<string> DocFormNumProperty = RegisterProperty<string>(p => p.DocFormNum);
        public string DocFormNum
        {
            get { return GetProperty(DocFormNumProperty); }
        }


        public static readonly PropertyInfo<int> DocNumProperty = RegisterProperty<int>(p => p.DocNum);
        public int DocNum
        {
            get { return GetProperty(DocNumProperty); }
        }

        public static readonly PropertyInfo<int> InstanceNumberProperty = RegisterProperty<int>(p => p.InstanceNumber);
        public int InstanceNumber
        {
            get { return GetProperty(InstanceNumberProperty); }
        }

        public static readonly PropertyInfo<int> CorrectionNumberProperty = RegisterProperty<int>(p => p.CorrectionNumber);
        public int CorrectionNumber
        {
            get { return GetProperty(CorrectionNumberProperty); }
        }
        /// <summary>
        /// Both period bounds are non-nullable, so a document loaded without them reports
        /// DateTime.MinValue rather than null; nothing here checks that BeginDate precedes EndDate.
        /// </summary>
        public static readonly PropertyInfo<DateTime> BeginDateProperty = RegisterProperty<DateTime>(p => p.BeginDate);
        public DateTime BeginDate
        {
            get { return GetProperty(BeginDateProperty); }
        }

        public static readonly PropertyInfo<DateTime> EndDateProperty = RegisterProperty<DateTime>(p => p.EndDate);
        public DateTime EndDate
        {
            get { return GetProperty(EndDateProperty); }
        }

        public static readonly PropertyInfo<string> PeriodAliasProperty = RegisterProperty<string>(p => p.PeriodAlias);
        public string PeriodAlias
        {
            get { return GetProperty(PeriodAliasProperty); }
        }
        /// <summary>
        /// Nullable, so a missing level reads as null instead of 0.
        /// </summary>
        public static readonly PropertyInfo<int?> B2WLevelIdProperty = RegisterProperty<int?>(p => p.B2WLevelId);

        public int? B2WLevelId
        {
            get { return GetProperty(B2WLevelIdProperty); }
        }

        public static readonly PropertyInfo<bool> IsNewDocumentProperty = RegisterProperty<bool>(p => p.IsNewDocument);
        public bool IsNewDocument
        {
            get { return GetProperty(IsNewDocumentProperty); }
        }

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(p => p.TaxPayerId);
        public Guid TaxPayerId
        {
            get { return GetProperty(TaxPayerIdProperty); }
        }

        /// <summary>
        /// Version stamp kept as raw bytes; nothing in this class compares or interprets it.
        /// </summary>
        public static readonly PropertyInfo<byte[]> DocVersionProperty = RegisterProperty<byte[]>(p => p.DocVersion);
        public byte[] DocVersion
        {
            get { return GetProperty(DocVersionProperty); }
        }

        /// <summary>
        /// Child collection of dynamic sections; no default is registered, so it stays null until
        /// the loading side supplies a list.
        /// </summary>
        public static readonly PropertyInfo<OiDataList<Dynamic.Dynamic>> DynamicsProperty = RegisterProperty<OiDataList<Dynamic.Dynamic>>(c => c.Dynamics);
        public OiDataList<Dynamic.Dynamic> Dynamics
        {
            get { return GetProperty(DynamicsProperty); }
        }

        /// <summary>
        /// Cell values for the whole document; each entry's Key and IsEdited flag follow the format
        /// described on CellInfo, so edited cells can be told apart from stored ones.
        /// </summary>
        public static readonly PropertyInfo<OiDataList<CellInfo>> CellsProperty = RegisterProperty<OiDataList<CellInfo>>(c => c.Cells);
        public OiDataList<CellInfo> Cells
        {
            get { return GetProperty(CellsProperty); }
        }

        public static readonly PropertyInfo<string> ExportFormatTypeProperty = RegisterProperty<string>(c => c.ExportFormatType);
        public string ExportFormatType
        {
            get { return GetProperty(ExportFormatTypeProperty); }
            private set { LoadProperty(ExportFormatTypeProperty, value); }
        }

        /// <summary>
        /// Unit and UnitDefault are two separate DocumentUnit values; both have private setters, so
        /// outside code can read them but not switch them.
        /// </summary>
        public static readonly PropertyInfo<DocumentUnit> UnitProperty = RegisterProperty<DocumentUnit>(p => p.Unit);
        public DocumentUnit Unit
        {
            get { return GetProperty(UnitProperty); }
            private set { LoadProperty(UnitProperty, value); }
        }

        public static readonly PropertyInfo<string> DbNameProperty = RegisterProperty<string>(p => p.DbName);
        public string DbName
        {
          get { return GetProperty(DbNameProperty); }
          // Public setter through LoadProperty: unlike most properties here, any caller can
          // overwrite this value after loading, and the same holds for TableNo.
          set { LoadProperty(DbNameProperty,value); }
        }

        public static readonly PropertyInfo<string> TableNoProperty = RegisterProperty<string>(p => p.TableNo);
        public string TableNo
        {
          get { return GetProperty(TableNoProperty); }
          set { LoadProperty(TableNoProperty, value); }
        }

        #region PartList

        /// <summary>
        /// PartList
        /// </summary>
        public static readonly PropertyInfo<Dictionary<int, string>> PartListProperty = RegisterProperty<Dictionary<int, string>>(p => p.PartList);

        /// <summary>
        /// PartList
        /// </summary>
        public Dictionary<int, string> PartList
        {
            // ReadProperty, used here and for the three Guid ids below, returns the stored value
            // without the read-authorization check that GetProperty performs.
            get { return ReadProperty(PartListProperty); }
        }

        #endregion

        public static readonly PropertyInfo<Guid> PeriodIdProperty = RegisterProperty<Guid>(p => p.PeriodId);
        public Guid PeriodId
        {
            get { return ReadProperty(PeriodIdProperty); }
        }

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(p => p.ReportStreamId);
        public Guid ReportStreamId
        {
            get { return ReadProperty(ReportStreamIdProperty); }
        }

        public static readonly PropertyInfo<Guid> DocFormIdProperty = RegisterProperty<Guid>(p => p.DocFormId);
        public Guid DocFormId
        {
            get { return ReadProperty(DocFormIdProperty); }
        }

        public static readonly PropertyInfo<DocumentUnit> UnitDefaultProperty = RegisterProperty<DocumentUnit>(p => p.UnitDefault);
        public DocumentUnit UnitDefault
        {
            get { return GetProperty(UnitDefaultProperty); }
            private set { LoadProperty(UnitDefaultProperty, value); }
        }

        public static readonly PropertyInfo<int> PossibleAttProperty = RegisterProperty<int>(p => p.PossibleAtt);
        public int PossibleAtt
        {
            get { return GetProperty(PossibleAttProperty); }
            private set { LoadProperty(PossibleAttProperty, value); }
        }

        public static readonly PropertyInfo<string> NoteProperty = RegisterProperty<string>(p => p.Note);
        public string Note
        {
            get { return GetProperty(NoteProperty); }
            private set { LoadProperty(NoteProperty, value); }
        }

        /// <summary>
        /// Nullable date: null means no report date was loaded, unlike BeginDate and EndDate, which
        /// fall back to DateTime.MinValue.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DateOfReportProperty = RegisterProperty<DateTime?>(p => p.DateOfReport);
        public DateTime? DateOfReport
        {
          get { return GetProperty(DateOfReportProperty); }
        }

        #endregion
    }
}
