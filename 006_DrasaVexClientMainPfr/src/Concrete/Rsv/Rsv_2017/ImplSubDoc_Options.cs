/*
 * Defines the options sub-document, which has a fixed caption, sort weight -70, cannot be cloned,
 * and builds its box and record with the true flag. A new options record starts with ActiveOMS,
 * ActiveOPS and ActiveOSS on, correction-origin copying and AutoCalc on, and one main record coded
 * НР.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017
{
	using System;

	using DrasaVex.Client.Main.Pfr.Implementers;
	using DrasaVex.Client.Main.Pfr.SDCore;
	using DrasaVex.Client.Main.Pfr.Volume;
	using DrasaVex.Domain.QueryRecords.TrRecords;

	internal class ImplSubDoc_Options : IPfrSubDocImplementer
	{
		public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
		{
			return aCache.GetOrCreateBox(GetType().Name, () => { return new RootBox(true); });
		}

		public ISDRootRecord CreateRecord()
		{
			return new RootRec(true);
		}

		public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref Object aBatchCache)
		{
			var dRec = aRecord as RootRec;
			dRec.ActiveOMS = true;
			dRec.ActiveOPS = true;
			dRec.ActiveOSS = true;
			dRec.CopyCorrOrigin = true;
			dRec.AutoCalc = true;

			// Добавляем первое тарифное основание
			var tMain = new MainRec();
			// These defaults reach a new data record through AssignFrom in ImplSubDoc_Data
			// whenever no earlier sub-document is copied.
			dRec.MainRecs.Add(tMain);
			tMain.Code = "НР";
		}

		public bool IsSpecial()
		{
			return false;
		}

		public SubDocCaptionRule CaptionRule()
		{
			return SubDocCaptionRule.Static;
		}

		public String GetCaption(ISubDocExItem aItem = null)
		{
			return "Начальные данные, настройки";
		}

		public int GetSortWeight()
		{
			return -70;
		}

		/// <summary>
		/// Запретить клонирование данного подотчета
		/// </summary>
		public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
		{
			return false;
		}
	}
}
