/*
 * Works out which declaration layout a destination document uses and whether it is the big
 * variant, from its form number. It then registers volumes 8 to 12 with their sheet, row, block
 * code and one-column sub-blocks. The BdKey methods convert block keys numbered for the 2017
 * layout into the destination layout. RecognizeDestDoc must run before RegisterVolumes and the
 * BdKey methods, because they read fDestFormType, which it sets. The volume helpers check or clear
 * all seven volumes as a group.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Domain.Interfaces;
using System.Windows.Forms;
using VSAX3;
using DevExpress.XtraLayout;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Solver;
using DrasaVex.Domain.Enums;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraGrid.Columns;

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds
{
	class NdsImportBase : BigDocLikeImportBase<NdsImportBase.EnVolume>
	{
		/// <summary>
		/// Returns false for an unrecognized form number and leaves fIsBigDoc and fDestFormType
		/// unchanged. Each layout year has two form numbers: one sets fIsBigDoc to false and the
		/// other sets it to true.
		/// </summary>
		protected bool RecognizeDestDoc(DocSlot aDoc)
		{
			switch (aDoc.DocForm.FormNum)
			{
				case 562: { fIsBigDoc = true;  fDestFormType = EnDocFormType.f2015; } return true;
				case 566: { fIsBigDoc = false; fDestFormType = EnDocFormType.f2015; } return true;
				case 655: { fIsBigDoc = false; fDestFormType = EnDocFormType.f2017; } return true;
				case 656: { fIsBigDoc = true;  fDestFormType = EnDocFormType.f2017; } return true;
				case 751: { fIsBigDoc = false;
					// Forms 751 and 752 choose the layout by the document period. Periods at or
					// after the threshold built by Period.YMTimer get f2021, and earlier periods
					// get f2019.
					if (aDoc.Period.GetTimer() >= Period.YMTimer(2021, B2WMonth.Month07)) fDestFormType = EnDocFormType.f2021;
					else fDestFormType = EnDocFormType.f2019;
				} return true;
				case 752: { fIsBigDoc = true ;
					if (aDoc.Period.GetTimer() >= Period.YMTimer(2021, B2WMonth.Month07)) fDestFormType = EnDocFormType.f2021;
					else fDestFormType = EnDocFormType.f2019;
				} return true;
				case 1053: { fIsBigDoc = false; fDestFormType = EnDocFormType.f2025; } return true;
				case 1054: { fIsBigDoc = true;  fDestFormType = EnDocFormType.f2025; } return true;
				case 1083: { fIsBigDoc = false; fDestFormType = EnDocFormType.f2026; } return true;
				case 1084: { fIsBigDoc = true;  fDestFormType = EnDocFormType.f2026; } return true;
			}
			return false;
		}

		protected void RegisterVolumes()
		{
			// The sub-block keys pass through the BdKey helpers so that they match the destination
			// layout. For example, BdKey9(2) stays 2 even for f2015, because only keys from 6
			// upward shift.
			RegisterVolume(new TVolumeInfo { VolType = EnVolume.v80, KprSheet = 10, KprRow = 4, BdVolumeCode = "8", BdOneColumnSubBlocks = new HashSet<int>() { BdKey8(2) } } );
			RegisterVolume(new TVolumeInfo { VolType = EnVolume.v81, KprSheet = 11, KprRow = 4, BdVolumeCode = "8.1", BdOneColumnSubBlocks = new HashSet<int>() { BdKey8(2) } } );
			RegisterVolume(new TVolumeInfo { VolType = EnVolume.v90, KprSheet = 12, KprRow = 4, BdVolumeCode = "9", BdOneColumnSubBlocks = new HashSet<int>() { BdKey9(2) } } );
			RegisterVolume(new TVolumeInfo { VolType = EnVolume.v91, KprSheet = 13, KprRow = 4, BdVolumeCode = "9.1", BdOneColumnSubBlocks = new HashSet<int>() { BdKey9(2) } } );
			RegisterVolume(new TVolumeInfo { VolType = EnVolume.v100, KprSheet = 14, KprRow = 5, BdVolumeCode = "10", BdOneColumnSubBlocks = new HashSet<int>() { BdKey10(2) } } );
			RegisterVolume(new TVolumeInfo { VolType = EnVolume.v110, KprSheet = 15, KprRow = 5, BdVolumeCode = "11", BdOneColumnSubBlocks = new HashSet<int>() { BdKey11(2) } } );
			// Volume 12 gets a one-column sub-block (key 9) only for f2025 and later; otherwise
			// its set is empty. This relies on the enum values being ordered by year.
			RegisterVolume(new TVolumeInfo { VolType = EnVolume.v120, KprSheet = 16, KprRow = 4, BdVolumeCode = "12", BdOneColumnSubBlocks =
				fDestFormType >= EnDocFormType.f2025 ? new HashSet<int>() { BdKey12(9) } : new HashSet<int>() } );
		}

		/// <summary>
		/// Stops at the first volume that has items, checking them in enum order.
		/// </summary>
		protected bool HasAnyDataInVolumes8_12()
		{
			if (VolumeHasItems(EnVolume.v80)) return true;
			if (VolumeHasItems(EnVolume.v81)) return true;
			if (VolumeHasItems(EnVolume.v90)) return true;
			if (VolumeHasItems(EnVolume.v91)) return true;
			if (VolumeHasItems(EnVolume.v100)) return true;
			if (VolumeHasItems(EnVolume.v110)) return true;
			if (VolumeHasItems(EnVolume.v120)) return true;
			return false;
		}

		protected void ClearAllVolumes8_12()
		{
			ClearVolume(EnVolume.v80);
			ClearVolume(EnVolume.v81);
			ClearVolume(EnVolume.v90);
			ClearVolume(EnVolume.v91);
			ClearVolume(EnVolume.v100);
			ClearVolume(EnVolume.v110);
			ClearVolume(EnVolume.v120);
		}

		protected int BdKey8(int aBdKeyFor2017) //Том 8 с 2015 года не менялся
		{
			return aBdKeyFor2017;
		}

		/// <summary>
		/// For f2015, keys of 6 and above drop by one, so 7 becomes 6. Lower keys, and every other
		/// layout, pass through unchanged.
		/// </summary>
		protected int BdKey9(int aBdKeyFor2017)
		{
			if (fDestFormType == EnDocFormType.f2015)
				if (aBdKeyFor2017 >= 6) return aBdKeyFor2017 - 1;
			return aBdKeyFor2017;
		}

		/// <summary>
		/// For f2015, keys of 2 and above rise by one, so 2 becomes 3. Key 1, and every other
		/// layout, stays unchanged.
		/// </summary>
		protected int BdKey10(int aBdKeyFor2017) //В 2015 поддерживается только импорт из 2017. Так что эта функция для 2015 и 2017.
		{
			if (fDestFormType == EnDocFormType.f2015)
				if (aBdKeyFor2017 >= 2) return aBdKeyFor2017 + 1;
			return aBdKeyFor2017;
		}

		protected int BdKey10_1019(int aBdKeyFor2017)//Функция для декларации 2019 из декларации 2017 
		{
			return aBdKeyFor2017;
		}

		protected int BdKey10_2021(int aBdKeyFor2021) //Функция для декларации 2021
		{
			return aBdKeyFor2021;
		}

		/// <summary>
		/// Uses the same shift as BdKey10: for f2015, keys from 2 upward gain one.
		/// </summary>
		protected int BdKey11(int aBdKeyFor2017)
		{
			if (fDestFormType == EnDocFormType.f2015)
				if (aBdKeyFor2017 >= 2) return aBdKeyFor2017 + 1;
			return aBdKeyFor2017;
		}

		protected int BdKey12(int aBdKeyFor2017)
		{
			return aBdKeyFor2017;
		}

		/// <summary>
		/// Each value equals its year, so &gt;= comparisons order the layouts chronologically.
		/// </summary>
		protected enum EnDocFormType { f2015 = 2015, f2016 = 2016, f2017 = 2017, f2019 = 2019, f2021 = 2021, f2025 = 2025, f2026 = 2026 }

		/// <summary>
		/// None is zero, so a default EnVolume means no volume.
		/// </summary>
		internal enum EnVolume { None = 0, v80 = 1, v81 = 2, v90 = 3, v91 = 4, v100 = 5, v110 = 6, v120 = 7 }

		/// <summary>
		/// Holds f2017 until RecognizeDestDoc matches a form number.
		/// </summary>
		protected EnDocFormType fDestFormType = EnDocFormType.f2017;
	}
}
