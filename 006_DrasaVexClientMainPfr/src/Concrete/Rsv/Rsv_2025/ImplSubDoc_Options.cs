using System;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025
{
	/// <summary>
	/// Подразделы настроек для РСВ.
	/// </summary>
	class ImplSubDoc_Options : IPfrSubDocImplementer
	{

		#region IPfrSubDocImplementer Members

		public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
		{
			return aCache.GetOrCreateBox(GetType().Name, () => new RootBox(true));
		}

		public ISDRootRecord CreateRecord()
		{
			return new RootRec(true);
		}

		public void PopulateNewSubDoc(
			ISDRootRecord aRecord,
			PfrDocContext aDocCtx,
			TrPfrPerson aPfrPerson,
			Boolean aBatchMode,
			ref Object aBatchCache)
		{
			var xRec = aRecord as RootRec;

			// New options default to copying from the corrected report and automatic calculation;
			// the data subdocuments clear the copy flag again when they take these as defaults.
			xRec.CopyCorrOrigin = true;
			xRec.AutoCalc = true;

			// One main row with code НР is created as the default that person records inherit
			// through AssignFrom.
			MainRec xMain = new MainRec();
			xRec.MainRecs.Add(xMain);
			xMain.Code = @"НР";
		}

		/// <summary>
		/// Является ли этот подраздел "специальным".
		/// </summary>
		public bool IsSpecial()
		{
			return false;
		}

		public SubDocCaptionRule CaptionRule()
		{
			return SubDocCaptionRule.Static;
		}

		/// <summary>
		/// Определяет заголовок этого подраздела.
		/// </summary>
		/// <returns></returns>
		public string GetCaption(ISubDocExItem aItem = null)
		{
			return @"Начальные данные, настройки";
		}

		public int GetSortWeight()
		{
			// The negative weight places the options subdocument before person subdocuments, which
			// have weight 0.
			return -70;
		}

		/// <summary>
		/// Возможность копирования.
		/// </summary>
		public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
		{
			// Cloning is refused because the document holds a single options subdocument, added
			// under the "static" key.
			return false;
		}

		#endregion
		#region IPfrSubDocPersonLinkingImplementer Members

		/// <summary>
		/// Связывает ли этот подраздел с таблицей TR_CURRENT_PERSON.
		/// </summary>
		public Boolean CanLinkToPersonsDict()
		{
			return false;
		}

		public PersonLinkFieldSet GetFieldSetForLinkToPersonsDict()
		{
			return PersonLinkFieldSet.None;
		}
		#endregion

	}
}
