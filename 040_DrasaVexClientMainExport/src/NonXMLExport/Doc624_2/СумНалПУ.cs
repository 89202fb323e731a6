/*
 * Builds the СумНалПУ node: a required ОКТМО attribute taken from Data, plus one СумНалПУКод child
 * per struct returned by Data.enumСумНалПУКод. Unlike most nodes here, СумНалПУКод does not read
 * Data. It copies КБК, СрокУпл and НалПУ out of its struct when constructed, and its getters only
 * return those stored values.
 */
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using DrasaVex.Client.Main.Common.Records;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export.NonXMLExport.Data624;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624_2
{
	public class СумНалПУ : NoXMLStringer624
	{
		private xmlString _октмо;

		public xmlString ОКТМО			// атрибут
		{
			get
			{
				// Cached on first read, so ОКТМО reflects Data as it was at that moment.
				if (_октмо == null)
					_октмо = newString(Data.СумНалПУ_ОКТМО);

				return _октмо;
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("ОКТМО", ОКТМО, required: true);
		}

		public IEnumerable<СумНалПУКод> СумНалПУКод
		{
			get
			{
				var anon = Data.enumСумНалПУКод();
				foreach (ExportData624.structСумНалПУКод код in anon)
					yield return new СумНалПУКод(код);
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			toSequence(СумНалПУКод);
		}
	}

	public class СумНалПУКод : NoXMLStringer624
	{
		private xmlString _кбк;
		private xmlString _срокупл;
		private xmlInteger _налпу;

		public xmlString КБК			// атрибут
		{
			get
			{
				return _кбк;
			}
		}

		public xmlString СрокУпл		// атрибут
		{
			get
			{
				return _срокупл;
			}
		}

		public xmlInteger НалПУ			// атрибут
		{
			get
			{
				return _налпу;
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("КБК",	КБК,	required: true);
			AddAttrib("СрокУпл",СрокУпл,required: false);
			AddAttrib("НалПУ",	НалПУ,	required: true);
		}

		public СумНалПУКод(ExportData624.structСумНалПУКод код)
		{
			_кбк		= newString(код.КБК);
			_срокупл	= newString(код.СрокУпл);
			// НалПУ goes through xmlInteger with "0" as the second argument, while КБК and СрокУпл
			// use newString. СрокУпл is the only optional one of the three.
			_налпу		= new xmlInteger(код.НалПУ, "0");
		}
	}
}
