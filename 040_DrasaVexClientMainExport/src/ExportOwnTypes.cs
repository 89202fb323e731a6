using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.Import;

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
