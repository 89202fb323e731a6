/*
 * Writes the root element of the version-5 file: the file ID, the escaped program version, the
 * format version and the xsi namespace as attributes, with one Документ child. When a subfile is
 * added at index 0, its file name is copied into the document's НаимРеестрАВН_9. The handler is
 * subscribed in initThis, and it only fires if that happens before subFiles is first read.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers5
{
	public class Файл : FileStringer668_1
	{
		/// <summary>
		/// Both versions come from Data and fall back to an empty string when there is no data.
		/// </summary>
		private string ВерсПрог
		{
			get
			{
				if (Data != null) return ecranedString(Data.ВерсПрог);
				return string.Empty;
			}
		}
		private string ВерсФорм
		{
			get
			{
				if (Data != null) return Data.ВерсФорм;
				return string.Empty;
			}
		}
		protected override void fillAttribs()
		{
			AddAttrib("ИдФайл", ИдФайл, true);
			AddAttrib("ВерсПрог", ВерсПрог, true);
			AddAttrib("ВерсФорм", ВерсФорм, true);
			AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
		}
		Документ _документ;
		public Документ Документ
		{
			get
			{
				if (_документ == null) factory(ref _документ, Data);
				return _документ;
			}
		}
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			this.afterAddSubfile += _afterAddSubfile;
			addSubElement<Документ>(Документ);
		}

		public override bool validateBeforeExport(ref string msg)
		{
			return true;
		}
		/// <summary>
		/// Only the first subfile counts; subfiles at later indexes leave the document's name
		/// unchanged.
		/// </summary>
		void _afterAddSubfile(int idx)
		{
			if (idx == 0)
			{
				Документ.НаимРеестрАВН_9 = subFiles[0].FileName;
			}
		}
	}
}
