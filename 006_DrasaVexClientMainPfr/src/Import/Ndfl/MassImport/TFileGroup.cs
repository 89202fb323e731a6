/*
 * Holds one group of recognized import files, with header fields copied from the first file it is
 * built from; more files can be appended to Files later. It records whether the source file is
 * usable and how the group links to an accounting stream or an existing document. The Mark methods
 * set that linking outcome. SetDoc stores the target document and picks the document version from
 * the document's period year, unless the caller passes a version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using DevExpress.XtraEditors;

using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2017;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport {
	internal class TFileGroup {

		// Те поля, что нужны из первого файла группы:

		public readonly List<RecognizedInfo> Files = [];
		public Guid DocID { get; private set; }
		public DocSlot Doc { get; private set; }
		public bool IsGoodFile;
		public string FileBadMessage;
		public string OrgName;
		public string Inn;
		public string Kpp;
		public string ImnsCode;
		public string Oktmo;
		public string Okato;
		public int Year;
		public B2WMonth Month;
		public int FileYear; // заполняется значением Year если пустые
		public B2WMonth FileMonth; // заполняется значением Month если пустые
		public bool IsGoodLinking;
		public string LinkingBadMessage;
		public bool IsManualLinkingRequired;
		public IReadOnlyList<TAccStreamInfo> MatchingAccStreams;
		public TAccStreamInfo AccStream;
		public bool IsNewDoc = true;
		public ImpCellsStorage Cells;
		public EnDocVersion DocVersion;

		public TFileGroup(RecognizedInfo aInfo) {
			IsGoodFile = aInfo.IsGood;
			FileBadMessage = aInfo.BadMessage;
			OrgName = aInfo.OrgName;
			Inn = aInfo.Inn;
			Kpp = aInfo.Kpp;
			ImnsCode = aInfo.ImnsCode;
			Year = aInfo.Year;
			Month = aInfo.Month;
			FileYear = aInfo.FileYear;
			FileMonth = aInfo.FileMonth;
			// The fallback runs only when both file period fields are empty, e.g. FileYear 0 and
			// FileMonth None take Year and Month; if only one of them is empty, both keep their
			// own values.
			if( FileYear == 0 && FileMonth == B2WMonth.None ) {
				FileYear = Year;
				FileMonth = Month;
			}
			Oktmo = aInfo.Oktmo;
			Okato = aInfo.Okato;
			Files.Add(aInfo);
		}

		public void MarkAsDontImport() {
			IsGoodLinking = false;
			AccStream = null;
			LinkingBadMessage = "Выбор пользователя: не загружать этот файл или файлы.";
		}

		public void MarkWithNewAccStream(TAccStreamInfo aAccStream) {
			// A null stream is treated like the user's choice to skip the group, so linking is
			// marked bad with the skip message.
			if( aAccStream == null ) {
				MarkAsDontImport();
				return;
			}
			IsGoodLinking = true;
			IsManualLinkingRequired = false;
			AccStream = aAccStream;
			LinkingBadMessage = null;
		}

		public void MarkAsImportToDoc(DocSlot aDoc) {
			IsGoodLinking = true;
			SetDoc(aDoc);
		}

		public void SetDoc(DocSlot aDoc, EnDocVersion aDocVerion = EnDocVersion.None) {
			Doc = aDoc;
			// new Guid() is Guid.Empty, so a group with no document has an empty DocID.
			DocID = (Doc != null) ? Doc.ID : new Guid();
			// An explicit version always wins; with a document and None the version is derived
			// from the period; with no document the passed value (None by default) is stored.
			if( Doc != null && aDocVerion == EnDocVersion.None )
				CalcDocVersion();
			else DocVersion = aDocVerion;
		}

		private void CalcDocVersion() {
			if( Doc == null ) {
				DocVersion = EnDocVersion.None;
				return;
			}
			// Thresholds are checked from newest down, e.g. 2025 gives v2024, 2023 gives v2023,
			// and 2019 falls through to v2021.
			if( Doc.Period.Year >= 2024 ) {
				DocVersion = EnDocVersion.v2024;
			} else if( Doc.Period.Year >= 2023 ) {
				DocVersion = EnDocVersion.v2023;
			} else if( Doc.Period.Year >= 2022 ) {
				DocVersion = EnDocVersion.v2022;
			} else {
				DocVersion = EnDocVersion.v2021;
			}
		}

	}
}
