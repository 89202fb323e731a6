using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSql.ResourceList
{
	/// <summary>
	/// Класс определения видов документов 
	/// </summary>
	public static class AlterDocType
	{
		private static readonly Dictionary<string, string> ListAlterDocType;
		/// <summary>
		/// Коллекция видов документа
		/// По основному ключу ищется альтернативный вид документа 
		/// </summary>
		static AlterDocType()
		{
			// Guid.ToString yields lowercase while the keys are uppercase, so the lookup must
			// ignore case.
			ListAlterDocType = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			// 2.06 УК - 3.07 ИУК
			ListAlterDocType.Add("F6F73CDC-C2E5-4D0D-A348-3A2AAF19D92D", "7CDC6BF2-A9C2-4637-8C79-6DFADD905618");
			// 3.07 ИУК - 2.06 УК
			ListAlterDocType.Add("7CDC6BF2-A9C2-4637-8C79-6DFADD905618", "F6F73CDC-C2E5-4D0D-A348-3A2AAF19D92D");

			// 2.05 СНТ - 3.06 ИСНТ
			ListAlterDocType.Add("4398FEC7-FCB2-4CE0-BB2D-B440CD13B53B", "558837A0-FD3C-4FBB-B3A2-3ECB632C825E");
			// 3.06 ИСНТ - 2.05 СНТ
			ListAlterDocType.Add("558837A0-FD3C-4FBB-B3A2-3ECB632C825E", "4398FEC7-FCB2-4CE0-BB2D-B440CD13B53B");

			// "2.08 СФ" - "3.06 ИСФ"
			ListAlterDocType.Add("CF63C4EB-F3D4-4E10-B3E6-503EC6BE64B2", "164C54E9-F6CB-4691-A7EB-3E06AD442EFA");
			// "3.06 ИСФ" - "2.08 СФ"
			ListAlterDocType.Add("164C54E9-F6CB-4691-A7EB-3E06AD442EFA", "CF63C4EB-F3D4-4E10-B3E6-503EC6BE64B2");

			// "2.11 АФТ" - "3.08 ИАФТ"
			ListAlterDocType.Add("639365BC-9DBB-4F81-ACA1-27B02760AE29", "8D8599BD-6B85-447D-8590-843E8A90BCAC");
			// "3.08 ИАФТ" - "2.11 АФТ"
			ListAlterDocType.Add("8D8599BD-6B85-447D-8590-843E8A90BCAC", "639365BC-9DBB-4F81-ACA1-27B02760AE29");
		}

		/// <summary>
		/// Определение альтернативного вида документа 
		/// </summary>
		/// <param name="key">Вид документа</param>
		/// <returns>Альтернативный вид документа</returns>
		public static Guid GetDocType(Guid key)
		{
			string retVal = null;
			// A document type with no pair returns Guid.Empty, never null or an exception.
			if (ListAlterDocType.TryGetValue(key.ToString(), out retVal))
				return new Guid(retVal);
			else
				return Guid.Empty;
		}
	}

}
