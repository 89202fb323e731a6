/*
 * Base class for writers that produce a whole export file. A static table maps form numbers to
 * creator delegates, so getFileStringer returns a writer for a document slot, or null when the
 * form is unregistered. Each subclass registers its schema formats, and the export data's format
 * version selects the schema name, prefix, subfile flag and check method. The file ID is assembled
 * from the prefix, the receiver codes and the sender's INN and KPP, and is cached to give
 * FileName. A subfile list reports each new index through afterAddSubfile, and the chosen encoding
 * drives the XML declaration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc1052;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc543;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc668;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc734;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc784;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport
{
	public abstract class FileStringer : NoXMLStringer
	{
		public const string dotXML = ".xml";
		public const string dotXSD = ".xsd";

		private LineCounter _lineCtr;

		/// <summary>
		/// The counter starts at 1 and is created only on the first read of LineNo.
		/// </summary>
		public int LineNo
		{
			get
			{
				if (_lineCtr == null) _lineCtr = new LineCounter(1);
				return _lineCtr.LineNo;
			}
		}
		/// <summary>
		/// Passes the stored counter to the inherited overload; the field stays null until LineNo
		/// has been read.
		/// </summary>
		public IEnumerable<string> Print()
		{
			return Print(_lineCtr);
		}

		#region фабрика объектов FileStringer
		private static IDictionary<int, Func<DocSlot, ExportingParams, FileStringer>> _fStringers;
		public static bool forExportNonXML(int formNum)
		{
			return fileStringers.ContainsKey(formNum);
		}
		/// <summary>
		/// An unregistered form number leaves fCreator null, so callers must check the result for
		/// null.
		/// </summary>
		public static FileStringer getFileStringer(DocSlot aSlot, ExportingParams aExpParams)
		{
			Func<DocSlot, ExportingParams, FileStringer> fCreator = null;
			fileStringers.TryGetValue(aSlot.DocForm.FormNum, out fCreator);
			if (fCreator != null) return fCreator(aSlot, aExpParams);
			else return null;
		}
		private static IDictionary<int, Func<DocSlot, ExportingParams, FileStringer>> fileStringers
		{
			get
			{
				// Built on first access and then shared by every instance.
				if (_fStringers == null)
				{
					_fStringers = new Dictionary
						<
							int, Func<DocSlot, ExportingParams, FileStringer>
						>();
					initFStringers();
				}
				return _fStringers;
			}
		}
		private static void initFStringers()
		{
			// Clear runs first because Dictionary.Add throws on a duplicate key; forms 499 and 500
			// share one creator.
			_fStringers.Clear();
			_fStringers.Add(499, alcoFileStringer.stringerAlco);
			_fStringers.Add(500, alcoFileStringer.stringerAlco);
			_fStringers.Add(543, FileStringer543.stringer543);
			_fStringers.Add(624, FileStringer624.stringer624);
			_fStringers.Add(668, FileStringer668.stringers668);
			_fStringers.Add(734, FileStringer734.stringer734);
			_fStringers.Add(784, FileStringer784.stringer784);
			_fStringers.Add(716, FileStringer716.stringer716);
			_fStringers.Add(1052, FileStringer1052.stringer1052);
		}
		#endregion фабрика объектов FileStringer

		public delegate void dlgAfterAddSubfile(int idx);
		public event dlgAfterAddSubfile afterAddSubfile;
		public virtual bool validateBeforeExport(ref string msg)
		{
			return true;
		}
		/// <summary>
		/// Add hides List.Add with new, so the event fires only for calls made through a
		/// listSubFiles reference; AddRange, Insert, or calls through a List&lt;FileStringer&gt;
		/// reference raise nothing.
		/// </summary>
		public class listSubFiles : List<FileStringer>
		{
			private event dlgAfterAddSubfile _afterAddSubfile;
			public listSubFiles(dlgAfterAddSubfile evnt)
			{
				_afterAddSubfile += evnt;
			}
			public new void Add(FileStringer fs)
			{
				base.Add(fs);
				// Count - 1 is the new item's index, so the first add reports 0.
				if (_afterAddSubfile != null) _afterAddSubfile(Count - 1);
			}
		}
		public listSubFiles _subFiles;
		public listSubFiles subFiles
		{
			get
			{
				// The constructor receives the afterAddSubfile delegates present at this moment,
				// so handlers subscribed after the first read of subFiles are never called.
				if (_subFiles == null) _subFiles = new listSubFiles(afterAddSubfile);
				return _subFiles;
			}
		}

		#region образцы имен файла и XSD схемной формы декларации,
		public struct FormatInfo
		{
			public DateTime? dateBegin, dateEnd;
			public string xsdName;
			public string versFormat;
			public string prefix;
			public bool isSubFile;
			public SchemaCheckMethod schemaCheckMethod;

			public FormatInfo(string xsdName, string prefix, string versFormat, DateTime? dateBegin = null, DateTime? dateEnd = null, bool isSubfile = false, SchemaCheckMethod schemaCheckMethod = SchemaCheckMethod.ClassicXsd)
			{
				isSubFile = isSubfile;
				this.dateBegin = dateBegin; this.dateEnd = dateEnd;
				this.xsdName = xsdName; this.versFormat = versFormat;
				this.prefix = prefix; this.schemaCheckMethod = schemaCheckMethod;
			}
		}
		/// <summary>
		/// Returns null, not an empty list, when the array is empty.
		/// </summary>
		public static IList<FileStringer> genLst(FileStringer[] stringers)
		{
			IList<FileStringer> lst = null;
			foreach (FileStringer item in stringers)
			{
				if (lst == null) lst = new List<FileStringer>();
				lst.Add(item);
			}
			return lst;
		}
		protected abstract void initFormatsInfo();		
		private IList<FormatInfo> _infos;
		protected IList<FormatInfo> FormatsInfo
		{
			get
			{
				// The list exists before initFormatsInfo runs, so a subclass's addFormatInfo calls
				// add to it without re-entering this branch.
				if (_infos == null)
				{
					_infos = new List<FormatInfo>();
					initFormatsInfo();
				}
				return _infos;
			}
		}
		/// <summary>
		/// Matches the version string exactly. With no match the default struct is returned, with
		/// null prefix and xsdName and isSubFile false. For example, "5.03" in the version-5 writer
		/// of form 668 gives KO_RRAVNNDS_1_814_01_05_03_01.xsd.
		/// </summary>
		public FormatInfo findFormatInfo(string ВерсФорм)
		{
			return FormatsInfo.FirstOrDefault(w => w.versFormat.Equals(ВерсФорм));
		}
		public void addFormatInfo(string xsdName, string prefix, string versFormat, DateTime? dateBegin = null, DateTime? dateEnd = null,
			bool isSubFile = false, SchemaCheckMethod schemaCheckMethod = SchemaCheckMethod.ClassicXsd)
		{
			FormatsInfo.Add(new FormatInfo(xsdName, prefix, versFormat, dateBegin, dateEnd, isSubFile, schemaCheckMethod));
		}
		#endregion образец имен файла и XSD схемной формы декларации,
		#region код формы налогового документа
		protected virtual string senderINN
		{
			get
			{
				var res = _exportData.expParams.Sender.IntSenderData.Inn;
				//9. В КНО – ИФНС или другие ФО (инспекция ФСС, ПФР, ТО ФСС): 
				//ИНН – для юр.лица или компании с представительством филиалами, для ИП/НЧ и компании без представительства филиалов в файл попадает значение ‘000000000000’
				if (string.IsNullOrEmpty(res) && _exportData.expParams.Sender.IntSenderData.Nature == Domain.Enums.PersonNature.PrivatePerson) res = "000000000000";
				return res;
			}
		}
		protected virtual string senderKPP
		{
			get
			{
				string res = string.Empty;
				// Only a legal person gets a KPP; otherwise it is empty, so the INN+KPP part of
				// the file ID is the INN alone.
				if (_exportData.expParams.Sender.IntSenderData.Nature == Domain.Enums.PersonNature.LegalPerson)//Юр лицо
					res = _exportData.expParams.Sender.IntSenderData.Kpp;
				return res;
			}
		}
		protected virtual string receiverCodes
		{
			get
			{
				// With КодНО 0001 and no intermediary the result is 0001_0001; with intermediary
				// code X it is X_0001.
				return (_exportData.expParams.Sender.IsIntermediatorPresent ? _exportData.expParams.Sender.IntermediatorCode : _exportData.КодНО) + '_' + _exportData.КодНО;
			}
		}
		protected string YYYYMMDD
		{
			get { return DateTime.Today.ToString("yyyyMMdd"); }
		}
		protected string DDMMYYYY
		{
			get { return DateTime.Today.ToString("ddMMyyyy"); }
		}
		/// <summary>
		/// Produces a new value on every read.
		/// </summary>
		protected string GUID
		{
			get { return System.Guid.NewGuid().ToString(); }
		}
		protected virtual string prefix
		{
			get
			{
				return findFormatInfo(_exportData.ВерсФорм).prefix;
			}
		}
		protected virtual string createFileID()
		{
			// Prefix P, receivers 0001_0001, INN 123456789012 and an empty KPP give
			// P_0001_0001_123456789012.
			return String.Format("{0}_{1}_{2}", prefix, receiverCodes, senderINN + senderKPP);
		}
		private string _идФайл;
		protected virtual string ИдФайл
		{
			get
			{
				// Generated once and reused, so FileName stays the same for this object even when
				// createFileID includes a date or GUID.
				if (String.IsNullOrEmpty(_идФайл)) _идФайл = createFileID();
				return _идФайл;
			}
		}
		public string FileName
		{
			get { return ИдФайл + dotXML; }
		}
		public string SchemaName
		{
			get { return findFormatInfo(_exportData.ВерсФорм).xsdName; }
		}
		public SchemaCheckMethod shemaCheckMethod
		{
			get
			{
				return findFormatInfo(_exportData.ВерсФорм).schemaCheckMethod;
			}
		}
		public FileType FileType
		{
			get
			{
				if (isSubFile) return FileType.SubFile;
				return FileType.MainFile;
			}
		}
		public bool isSubFile
		{
			get
			{
				return findFormatInfo(_exportData.ВерсФорм).isSubFile;
			}
		}
		#endregion код формы налогового документа
		#region кодировка файла в целом
		protected const int cp1251 = 1251, cpUTF8 = 65001;
		public virtual Encoding encoding
		{
			get
			{
				return Encoding.GetEncoding(cp1251);
			}
		}
		/// <summary>
		/// Declares UTF-8 only when encoding is a UTF8Encoding instance; any other encoding is
		/// declared as windows-1251.
		/// </summary>
		public string firstRow()
		{
			var encName = "windows-1251";
			if (encoding is System.Text.UTF8Encoding) encName = "UTF-8";
			return String.Format("<?xml version=\"1.0\" encoding=\"{0}\"?>", encName);
		}
		#endregion кодировка файла в целом
	}
}
