/*
 * Resolves a cell's expression key to a value: a missing key is reported as an error, and
 * dynamic-row keys in XML column mode are rebuilt before lookup.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Events;
using DevExpress.XtraRichEdit.Layout;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Tables;
using Microsoft.VisualBasic;
using DrasaVex.Client.PrintDoc.Visual;
using RENBERIO.Report;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace DrasaVex.Client.PrintDoc.Visual
{
	public partial class VPD
	{
		/// <summary>
		/// Returns null when Key is null, otherwise whatever GetValueByKey yields for the possibly
		/// rewritten key.
		/// </summary>
		private string CalculateExpressEx(dynamic Express, dynamic Key, XmlElement CellNode = null, bool aFlagXML_Column = false, XmlElement RowNode = null)
		{
			string CalculateExpressExRet = null;
			if (Key == null)
			{
				DoError("У найденного Node нет Key, но есть Express=" + Express + ".");
			}
			else
			{
				string ssKey = Key;
				// Only rows whose type attribute equals cDynamic are rewritten; a missing
				// attribute defaults to empty and skips this.
				if (aFlagXML_Column && (GetAttr(RowNode, "type", "") == cDynamic))
				{
					//Определим, является ли Key динамической записью R1C1___NameID___N##1: N - buffer, ##1 - номер ячейки
					ssKey = Strings.Left(Key, 7) + cSSS + Strings.Right(Key, 2);
				}
				// CellNode is passed on unchanged, even when null.
				CalculateExpressExRet = GetValueByKey(ssKey, CellNode);
			}

			return CalculateExpressExRet;
		}
	}
}
