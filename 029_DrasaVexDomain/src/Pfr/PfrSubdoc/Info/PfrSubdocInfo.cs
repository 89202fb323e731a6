/*
 * Holds one read-only subdocument row: integer keys, a person Guid, a subdocument type, surname,
 * given name and patronymic, tax and insurance identifiers, a birth date, a reporting year and
 * month, a correction type, a number and three text fields. It is the element type of
 * PfrSubdocInfoList. It has no setters, so callers cannot change a value once it is loaded. Every
 * getter goes through GetProperty, which applies CSLA's per-property read authorization before
 * returning the stored value.
 */
using System;
using System.Data.SqlClient;
using DrasaVex.Core.Properties;
using Csla;
using Csla.Serialization;
using Csla.Server;


namespace DrasaVex.Domain.Pfr.PfrSubdoc.Info
{
	/// <summary>
	/// Read-only subdocument of a pension fund report volume.
	/// </summary>

	[Serializable]public class PfrSubdocInfo : Csla.ReadOnlyBase<PfrSubdocInfo>
	{
        #region Business Properties and Methods

        /// <summary>
        /// Id is a long, while VolumeId below is an int, the same type as PfrVolumeInfo.Id, so the
        /// two keys cannot be swapped without a conversion.
        /// </summary>
        public static readonly PropertyInfo<long> IdProperty = RegisterProperty<long>(c => c.Id);
        public long Id
        {
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<int> VolumeIdProperty = RegisterProperty<int>(c => c.VolumeId);
        public int VolumeId
        {
            get { return GetProperty(VolumeIdProperty); }
        }

        /// <summary>
        /// A Guid that was never loaded reads as Guid.Empty, not null, so callers cannot tell "no
        /// person" from an unloaded value by type alone.
        /// </summary>
        public static readonly PropertyInfo<Guid> PfrPersonIdProperty = RegisterProperty<Guid>(c => c.PfrPersonId);
        public Guid PfrPersonId
        {
            get { return GetProperty(PfrPersonIdProperty); }
        }

        /// <summary>
        /// A short code with no enum or range check here; any value the loader supplies is passed
        /// through unchanged.
        /// </summary>
        public static readonly PropertyInfo<short> SubdocTypeProperty = RegisterProperty<short>(c => c.SubdocType);
        public short SubdocType
        {
            get { return GetProperty(SubdocTypeProperty); }
        }

        /// <summary>
        /// The surname, given name and patronymic are kept as three separate strings, and nothing
        /// here joins them into one full name.
        /// </summary>
        public static readonly PropertyInfo<string> SurNameProperty = RegisterProperty<string>(c => c.SurName);
        public string SurName
        {
            get { return GetProperty(SurNameProperty); }
        }

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(NameProperty); }
        }

        public static readonly PropertyInfo<string> PatronymicProperty = RegisterProperty<string>(c => c.Patronymic);
        public string Patronymic
        {
            get { return GetProperty(PatronymicProperty); }
        }

        /// <summary>
        /// RepYear is a short and RepMonth a byte, so a month can hold any value from 0 to 255;
        /// nothing in this class limits it to 1–12.
        /// </summary>
        public static readonly PropertyInfo<short> RepYearProperty = RegisterProperty<short>(c => c.RepYear);
        public short RepYear
        {
            get { return GetProperty(RepYearProperty); }
        }

        public static readonly PropertyInfo<byte> RepMonthProperty = RegisterProperty<byte>(c => c.RepMonth);
        public byte RepMonth
        {
            get { return GetProperty(RepMonthProperty); }
        }

        public static readonly PropertyInfo<byte> CorrTypeProperty = RegisterProperty<byte>(c => c.CorrType);
        public byte CorrType
        {
            get { return GetProperty(CorrTypeProperty); }
        }

        public static readonly PropertyInfo<int> NumProperty = RegisterProperty<int>(c => c.Num);
        public int Num
        {
            get { return GetProperty(NumProperty); }
        }

        /// <summary>
        /// Data1, Data2 and Data3 are untyped strings that are returned exactly as loaded; no
        /// parsing or validation happens in this class.
        /// </summary>
        public static readonly PropertyInfo<string> Data1Property = RegisterProperty<string>(c => c.Data1);
        public string Data1
        {
            get { return GetProperty(Data1Property); }
        }

        public static readonly PropertyInfo<string> Data2Property = RegisterProperty<string>(c => c.Data2);
        public string Data2
        {
            get { return GetProperty(Data2Property); }
        }

        public static readonly PropertyInfo<string> Data3Property = RegisterProperty<string>(c => c.Data3);
        public string Data3
        {
            get { return GetProperty(Data3Property); }
        }

        public static readonly PropertyInfo<string> KindProperty = RegisterProperty<string>(c => c.Kind);
        public string Kind
        {
            get { return GetProperty(KindProperty); }
        }

        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        public string Inn
        {
            get { return GetProperty(InnProperty); }
        }

        public static readonly PropertyInfo<string> SnilsProperty = RegisterProperty<string>(c => c.Snils);
        public string Snils
        {
            get { return GetProperty(SnilsProperty); }
        }

        /// <summary>
        /// BirthDate is nullable and can be null, so callers must check HasValue before reading
        /// Value, or they will get an InvalidOperationException.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> BirthDateProperty = RegisterProperty<DateTime?>(c => c.BirthDate);
        public DateTime? BirthDate
        {
            get { return GetProperty(BirthDateProperty); }
        }

        #endregion
	}// class definition end
}
