/*
 * Root element of the 5.01 form 543 file. It writes the namespace, file id and version attributes
 * and holds one Документ child that inherits this file's page index.
 */
using System;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc543;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc543_1
{
	public class Файл : FileStringer543
	{
		#region properties
		public xmlString ИдФайл { get { return new xmlString(base.ИдФайл); } }
		/// <summary>
		/// An empty string is written when no data object is attached.
		/// </summary>
		public xmlString ВерсПрог { get { return new xmlString(this.Data == null ? String.Empty : this.Data.ВерсПрог); } }
		public xmlString ВерсФорм { get { return new xmlString(this.Data == null ? String.Empty : this.Data.ВерсФорм); } }
		#region attribs
		protected override void fillAttribs()
		{
			this.AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
			this.AddAttrib<xmlString>("ИдФайл", this.ИдФайл, true);
			this.AddAttrib<xmlString>("ВерсПрог", this.ВерсПрог, false);
			this.AddAttrib<xmlString>("ВерсФорм", this.ВерсФорм, true);
		}

		/// <summary>
		/// Created through factory on first access, copying this file's pageIndex so the document
		/// reads the same notice page.
		/// </summary>
		private Документ _документ;
		public Документ Документ
		{ get { return NoXMLStringer.factory<Документ>(ref this._документ, this.Data, () => { this._документ.pageIndex = this.pageIndex; }); } }
		#endregion attribs
		#endregion properties

		protected override void initThis(ExportData exportData)
		{
			// The base initialisation runs before the Документ child is added.
			base.initThis(exportData);
			this.addSubElement<Документ>(this.Документ);
		}
	}
}
