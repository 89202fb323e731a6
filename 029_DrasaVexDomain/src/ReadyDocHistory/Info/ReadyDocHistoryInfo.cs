using System;
using Csla;
using Csla.Data;
using Csla.Server;

namespace DrasaVex.Domain.ReadyDocHistory.Info
{
	/// <summary>
	/// Read-only row of a document's stored file history.
	/// </summary>
	[Serializable]
	public class ReadyDocHistoryInfo : ReadOnlyBase<ReadyDocHistoryInfo>
	{
		#region Свойства

		public static readonly PropertyInfo<Guid> FileIdProperty = RegisterProperty(o => o.FileId);
		public static readonly PropertyInfo<string> FileNameProperty = RegisterProperty(o => o.FileName);
		public static readonly PropertyInfo<DateTime?> ModifiedProperty = RegisterProperty(o => o.Modified);
		public static readonly PropertyInfo<DateTime?> ModifiedLocalProperty = RegisterProperty(o => o.ModifiedLocal);

		/// <summary>
		/// Обязательный. ИД mFile связанного файла.
		/// </summary>
		public Guid FileId
		{
			get { return GetProperty(FileIdProperty); }
		}

		/// <summary>
		/// Обязательный. Имя связанного файла.
		/// </summary>
		public string FileName
		{
			get { return GetProperty(FileNameProperty); }
		}

		/// <summary>
		/// Обязательный. Последнее время изменения файла.
		/// </summary>
		public DateTime? Modified
		{
			get { return GetProperty(ModifiedProperty); }
		}

		/// <summary>
		/// Последнее время изменения файла в локальном времени.
		/// </summary>
		public DateTime? ModifiedLocal
		{
			// Assumes Modified is stored as UTC; a null Modified gives null.
			get { return Modified == null ? (DateTime?)null : Modified.Value.ToLocalTime(); }
		}

		#endregion

	}
}
