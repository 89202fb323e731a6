using CL = DrasaVex.CoreLib;

using DrasaVex.Server.Factory.Main.SqlServer.Util;
using DrasaVex.CoreLib.Data;
using System;
using DrasaVex.CoreLib.Crypto;
using ExportFormatType = DrasaVex.Domain.Enums.DocExportFormatType;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Queries over the report form definitions.
    /// </summary>
    public static class DocFormQueries
    {
		#region Получение форматов печати всех форм

		/// <summary>
		/// 	Получить форматы печати для всех форм выгрузок.
		/// </summary>
		/// <returns>
		/// Таблица с колонками: "ID", "FormNum", "ExportFormat" и данными.
		/// Не может возвращать false.
		/// </returns>
		/// <remarks>
		/// 	Тип запроса: 18
		/// </remarks>
		public static OiDataTable GetExportFormatsOfAllForms()
		{
			// Callers read these three columns by name, so the names and their types must stay as
			// they are.
			OiDataTable formatsTable = new OiDataTable(
				"ID", typeof(Guid),
				"FormNum", typeof(int),
				"ExportFormat", typeof(int));

			// в выборке первичный ключ(Id) и 2 поля проекта
			using (var dbContextManager = ServerUtils.GetDbManager())
			{
				foreach (var formRecord in dbContextManager.DbContext.B2NDocForm)
				{
					// Zero is the value left when the stored format is null, empty or anything
					// other than "xml" or "txt".
					int format = 0;
					
					if (CL.Stuff.NotNullOrEmpty(formRecord.ExportFormatType))
					{
						// The match is case-insensitive and exact, so "XML" maps to Xml while "
						// xml" with a space falls back to zero.
						if (formRecord.ExportFormatType.Equals("xml", StringComparison.OrdinalIgnoreCase))
						{
							format = (int)ExportFormatType.Xml;
						}
						else
						{
							if (formRecord.ExportFormatType.Equals("txt", StringComparison.OrdinalIgnoreCase))
							{
								format = (int)ExportFormatType.Txt;
							}
						}
					}

					// A form number that cannot be converted becomes zero because that is the
					// default passed in, so a form with a bad number still gets a row instead of
					// stopping the whole listing.
					formatsTable.AddRow(formRecord.Id, CL.Stable.StableToInt(formRecord.DocFormNum, 0), format);
				} // foreach
			} // using

			return formatsTable;
		} // func

		#endregion
		
    } // class
}
