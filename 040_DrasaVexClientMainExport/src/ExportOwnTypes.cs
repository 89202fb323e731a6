using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.Import;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DrasaVex.Tests")]

namespace DrasaVex.Client.Main.Export
{
	/// <summary>The kind of exchange format a file or an identification rule belongs to.</summary>
	public enum FormatConcept
	{
		None, ByRootNode, ByInfPok, FnsFile, FnsNdsFile, FnsWarrant, RosStatReport, AlcoFile, PfrFile, EdPfr, EdSfr,
		FssF4Form, FssSysInfo, EnsuranceIntermediate, Fatca, Rfm, SvZayav, TinCheck, Format3
	}

	/// <summary>The FATCA/CRS forms recognised by their OECD root.</summary>
	public enum FatcaConceptForm { None, FatcaOecd, CrsOecd, CrsUv250 }

	/// <summary>The document's unit as DocSlot.Unit holds it (DocumentUnit values).</summary>
	public static class UnitTypeEnum
	{
		public const int Unit = (int)DrasaVex.Domain.Enums.DocumentUnit.Rubles;
		public const int Thousand = (int)DrasaVex.Domain.Enums.DocumentUnit.ThousandRubles;
		public const int Million = (int)DrasaVex.Domain.Enums.DocumentUnit.MillionRubles;
	}

	/// <summary>What the user chose in the form for loading many files.</summary>
	public class ImportFilesOptions
	{
		public readonly List<string> Files = new List<string>();
		public ImportDocAlreadyExistsAction AlreadyExistsAction { get; set; }
		public ImportedDocStatus ImportedStatus { get; set; }
		public bool PreferBigDocs { get; set; }
	}
}

namespace DrasaVex.Client.Main
{
	/// <summary>The source program of a raw (internal format) file.</summary>
	public enum EnRawFileSource { None, Undef, B2W, B2N }

	/// <summary>An error that stops the exchange of the current file.</summary>
	public class ExchangeCriticalErrorException : Exception
	{
		public ExchangeCriticalErrorException(string aMessage) : base(aMessage) { }
		public ExchangeCriticalErrorException(string aMessage, Exception aInner) : base(aMessage, aInner) { }
	}

	/// <summary>An error that stops the whole exchange.</summary>
	public class ExchangeFatalErrorException : Exception
	{
		public ExchangeFatalErrorException(string aMessage) : base(aMessage) { }
		public ExchangeFatalErrorException(string aMessage, Exception aInner) : base(aMessage, aInner) { }
	}

	/// <summary>The user broke off the exchange.</summary>
	public class ExchangeUserBreakException : Exception
	{
		public ExchangeUserBreakException() : base("Операция прервана пользователем.") { }
	}
}

namespace DrasaVex.Client.Main.Export.Formula
{
	/// <summary>Marks a macro method of the formula calculator with its name and caption.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class FmAttribute : Attribute
	{
		public readonly string Name, Caption;
		public FmAttribute(string aName, string aCaption) { Name = aName; Caption = aCaption; }
	}
}

namespace DrasaVex.Client.Main.Export.PostStatistics
{
	/// <summary>Counts what the exported files of a document hold, for the results form.</summary>
	internal interface IExportPostStatCollector
	{
		string GetStatStringForDocResult(ExportedDocument aDocRes);
	}
}

namespace DrasaVex.Client.Main.Export.Template
{
	/// <summary>The values of an exchange template's scheme_check attribute (ExchangeTemplate.SchemeCheckMethod).</summary>
	internal static class EnSchemeCheck
	{
		public const int SchemeCheckDisabled = -1, SchemeCheckEnabledNoSchematron = 0, SchemeCheckEnabled = 1, SchemeCheckEnabledWithSchematron = 2;
	}
}

namespace DrasaVex.Client.Main.Export.Raw
{
	/// <summary>The editor a raw file's document belongs to (its editor attribute).</summary>
	public enum EnRawFileDocEditor { None, Kpr, Pfr }
}

namespace DrasaVex.Client.Main.Export.SpecialImport
{
	/// <summary>How a SAX model node is handled; no flag is set by the current models.</summary>
	[Flags]
	internal enum SaxNodeFlags { None = 0 }
}

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.BigNds
{
	/// <summary>Which parts of a VAT declaration a big import loads and how it treats what is already there.</summary>
	public enum EnImportMode { None, WholeDocument, Sections17, Sections812_ClearAffected, Sections812_Append }
}

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.NdsMerge
{
	/// <summary>What a branches-merge rule does.</summary>
	internal enum EnNbmRuleType { MoveCell, SumMoney, SumInteger, SumDuoValued, AppendRow, AppendTable, SpecialAction }

	/// <summary>When a merged row is appended rather than enriching a row that matches by one or two cells.</summary>
	internal enum EnNbmAppendType { AlwaysAppend, EnrichByOneCell, EnrichByTwoCells }
}

namespace DrasaVex.Client.Main.Export.SpecialImport
{
	/// <summary>The report forms (by number) that have their own import paths.</summary>
	public enum EDocForm
	{
		Nds2Mer2Rev562 = 562, Nds2Mer2Rev656 = 656, Nds2Mer2Rev752 = 752, Nds2Mer2Rev1054 = 1054, Nds2Mer2Rev1084 = 1084,
		Adopt_CrsRev777 = 777, Adopt_InoMerRev844 = 844, DisAgreement_InoRev990 = 990, DisAgreement_FrtRev1078 = 1078,
		Itog945 = 945, Vypiska997 = 997
	}
}

namespace DrasaVex.Client.Main.Export.NonXMLExport
{
	// Field types the schema-generated record classes of forms 734 and 784 declare (values "1", "2", "3").
	public enum ФайлДокументСвКонтрСдСвОргУчастСведОтнАгент { Item1 = 1, Item2 = 2, Item3 = 3 }
	public enum ФайлДокументСвКонтрСдСвОргУчастПрОрг { Item1 = 1, Item2 = 2, Item3 = 3 }
	public enum ФайлДокументСвКонтрСдСвФЛУчастСведОтнАгент { Item1 = 1, Item2 = 2, Item3 = 3 }
	public enum ФайлДокументСвКонтрСдСвФЛУчастКодВД { Item1 = 1, Item2 = 2, Item3 = 3 }
	public enum ФайлДокументСвКонтрСдСвФЛУчастСвФЛГражд { Item1 = 1, Item2 = 2, Item3 = 3 }
	public enum ФайлДокументСвКонтрСдСделкаСовАгент { Item1 = 1, Item2 = 2, Item3 = 3 }
}

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
	public enum ФайлДокументПодписантПрПодп { Item1 = 1, Item2 = 2 }
}

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
	public enum ФайлДокументПодписантПрПодп { Item1 = 1, Item2 = 2 }
}
