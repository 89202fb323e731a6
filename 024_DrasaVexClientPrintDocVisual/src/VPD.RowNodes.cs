using System;
using System.Windows.Forms;
using System.Xml;
using RENBERIO.SysLib;
using Lib2 = RENBERIO.SysLib.Lib2;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.PrintDoc.Eval;
using DrasaVex.Client.PrintDoc.PrnServices;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using Microsoft.VisualBasic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using RENBERIO.Report;

namespace DrasaVex.Client.PrintDoc.Visual
{
	public partial class VPD
	{
		/// <summary>Установка строки печати по ее номеру для VPD</summary>
		///
		/// <returns>TRUE, если печатаемая строка установлена</returns>
		///
		/// <param name = "Row">Номер печатаемой строки (1-based)</param>
		/// <param name = "Node">Node строки шаблона</param>
		private bool SetRowNode(UInt32 Row, XmlElement Node)
		{
			bool Result = false;
			dynamic NodeAttr;
			string mKey;
			UInt32 Index = 0;

			mRowCur = Row;
			// A row number past mRowEnd still updates mRowCur but returns false, and it leaves the
			// previous row node and counts in place.
			if (mRowCur <= mRowEnd)
			{
				Result = mRowsNode != null;
				if(Result)
				{
					// ChildNodes is 0-based while Row is 1-based, so row N of the template is
					// child N-1. With Row 0 the index becomes -1, because mRowCur is unsigned and
					// is converted only after the subtraction.
					mRowNode = (XmlElement)mRowsNode.ChildNodes[(int)mRowCur-1];	// Node строки (row) шаблона
					Result = mRowNode != null;
					if(Result)
					{
						mRowNodeAttr = null;
						if(mNodeAddAttr != null)	// Доп. Node со свойствами печати
						{
							NodeAttr = GetAttr(mRowNode, "key", "");
							if(NodeAttr != "") mRowNodeAttr = (XmlElement)mNodeAddAttr.SelectSingleNode("./Rows/Key_"+NodeAttr);	// Доп. Node Rows/Key_RowNo со свойствами печати текущей строки
						}
						mRowDynamic = GetAttr(mRowNode, "type", "") == cDynamic;	// Признак динамической печатаемой строки
						if(mRowDynamic)
						{
							mKey = mRowNode.GetAttribute("key");
							if(mKey != "")
							{
								if(mTemplDynamic)
								{
									Index = mTemplIndex;
									// When the template itself is dynamic, the row key keeps its
									// first 2 and last 8 characters, and the middle part is
									// replaced by the offset code for mTemplIndex.
									mKey = Strings.Left(mKey, 2)+KPR.NToOf(mTemplIndex, VPD.EnKprOffsetType.vdcTableOffset)+Strings.Right(mKey, 8);	// Подменяем динамическую часть Key
								}
								else
								{
									// A row key that is not under a dynamic template carries its
									// repeat index in characters 3-4. These must be digits, or
									// Convert.ToUInt32 throws.
									Index = Convert.ToUInt32(Strings.Mid(mKey,3,2));	// Index динамической части mRowNode.@key
								}
								// Repeat counts are looked up under the row key with characters
								// 8-12 zeroed, so every row of the group shares one count entry.
								mRowCount = GetDynamicCountFT(Strings.Left(mKey,7)+"00000", EnDynamicCount.dcRow, Index, GetAttr(Node, "Count", ""), true);
							}
							else
							{
								DoError("В основном XML-шаблоне не удалось найти ключ (key) в "+mRowCur.ToString()+"-й ветке row в\r\n"+mRowNode.OuterXml, "SetRowNode()");
								Result = false;
							}
						}
						else
						{
							mRowCount = 1;
						}
						// mRowIndex restarts at 0 on every row change, including when the dynamic
						// key is missing and Result is false.
						mRowIndex = 0;
					}
					else
					{
						DoError("В основном XML-шаблоне не удалось найти "+mRowCur.ToString()+"-ю ветку row в\r\n"+mRowsNode.OuterXml, "SetRowNode()");
					}
				}
			}
			
			return Result;
		}		// private bool SetRowNode(

		/// <summary>Определение необходимости печати текущей строки для VPD</summary>
		///
		/// <returns>TRUE, если печатать текущую строку</returns>
		private bool IsRowPrintable(XmlElement RowNode)
		{
			bool Result = true;
			dynamic NodeAttr;

			if(mRowNodeAttr != null)
			{
				NodeAttr = GetAttr(mRowNodeAttr, "Print", "");
				// An explicit Print attribute takes priority over PrintEmpty. PrintEmpty is only
				// consulted when Print is absent.
				if(NodeAttr == "")
				{
					NodeAttr = GetAttr(mRowNodeAttr, "PrintEmpty", "");
					if(NodeAttr != "")
					{
						// PrintEmpty "0" suppresses the row only when it is empty. Any other value
						// is first evaluated as an expression, and a result of 0 gives the same
						// emptiness check.
						if(NodeAttr == "0")
						{
							Result = !IsEmptyRow(RowNode);
						}
						else
						{
							fReportPrinter_EvalAttr("PrintEmpty", ref NodeAttr, RowNode);
							if(NodeAttr == 0)
							{
								Result = !IsEmptyRow(RowNode);
							}
						}
					}
				}
				else
				{
					// Print "0" hides the row without evaluation. Any other value is evaluated,
					// and the row prints only when the result is nonzero.
					Result = (NodeAttr != "0");
					if(Result)
					{
						fReportPrinter_EvalAttr("Print", ref NodeAttr, RowNode);
						// After evaluation NodeAttr is compared to the number 0, which relies on
						// dynamic typing of the evaluated value.
						Result = (NodeAttr != 0);
					}
				}
			}
			
			return Result;
		}		// private bool IsRowPrintable(

		/// <summary>Поиск Node строки шаблона по Key</summary>
		///
		/// <returns>Найденный Node: XmlElement; если не найден, то null</returns>
		///
		/// <param name = "aKey">полный ключ: cell@key или cell@b2n_key</param>
		private XmlElement GetNodeRowByKey(string aKey)
		{
			XmlElement NodeRes = null, NodeRes1 = null;
			XmlElement NodeTempl;

			// The template is keyed by the first 4 characters of the key, padded with zeros to 12.
			NodeTempl = (XmlElement)fDocTemplate.SelectSingleNode("package/templates/template[@key = \""+Strings.Left(aKey, 4)+"00000000\"]");
			if(NodeTempl != null)
			{
				// Lookups run from the most specific match to the least. First comes a static row
				// (first 10 characters plus "00"), then a dynamic row (first 7 characters plus
				// "00000"), then a row owning a matching dynamic cell, and last a row owning a
				// cell with that b2n_key.
				NodeRes1 = (XmlElement)NodeTempl.SelectSingleNode("rows/row[@key = \""+Strings.Left(aKey, 10)+"00\"]");	// Поиск статической строки по шаблону 9x9x9x9x9x 99 или 0x0x0x0x0x 00 или 5x5x5x5x5x 00 или FX0x8x0x0x0x 00
				if(NodeRes1 == null)
				{
					NodeRes1 = (XmlElement)NodeTempl.SelectSingleNode("rows/row[@key = \""+Strings.Left(aKey, 7)+"00000\"]");	// Поиск динамической строки по шаблону 8x8x8x8x8x 00 или DX0x3x0x0x0x 00
					if(NodeRes1 != null)
					{
						// A row that matches the 7-character prefix but is not dynamic is
						// rejected, and the cell-based searches are skipped for it.
						if(GetAttr(NodeRes1, "type", "") != cDynamic) NodeRes1 = null;
					}
					else
					{
						NodeRes1 = (XmlElement)NodeTempl.SelectSingleNode("rows/row/cell[@key = \""+Strings.Left(aKey, 7)+"000"+Strings.Right(aKey, 2)+"\"]");	// Поиск динамической строки по динамической ячейке
						if(NodeRes1 != null)
						{
							NodeRes1 = (XmlElement)NodeRes1.ParentNode;
						}
						else
						{
							NodeRes1 = (XmlElement)NodeTempl.SelectSingleNode("rows/row/cell[@b2n_key = \""+aKey+"\"]");	// Поиск динамической строки по ячейке с ключом b2n_key
							if(NodeRes1 != null)
							{
								NodeRes1 = (XmlElement)NodeRes1.ParentNode;
							}
						}
					}
				}
			}
			
			if(NodeRes1 != null) NodeRes = NodeRes1;

			return NodeRes;
		}		// private XmlElement GetNodeRowByKey(string aKey)

		/// <summary>Поиск cell в Node строки шаблона по Key, где Key - полный ключ</summary>
		///
		/// <returns>Найденный Node: XmlElement; если не найден, то null</returns>
		///
		/// <param name = "aKey">полный ключ: cell@key или cell@b2n_key</param>
		/// <param name = "aNodeRow">Узел строки шаблона, если известен: XmlElement</param>
		private XmlElement GetNodeCellByKey(string aKey, XmlElement aNodeRow = null)
		{
			XmlElement NodeRes = null, NodeRes1 = null, NodeRes2 = null;
			string mCellKey = aKey;

			if(aNodeRow == null)
			{
				NodeRes = (XmlElement)fDocTemplate.SelectSingleNode("package/templates/template[@key = \""+Strings.Left(mCellKey, 4)+"00000000\"]");
				if(NodeRes != null)
				{
					NodeRes1 = (XmlElement)NodeRes.SelectSingleNode("rows/row[@key = \""+Strings.Left(mCellKey, 10)+"00\"]");	// Поиск статической строки по шаблону 9x9x9x9x9x 99 или 0x0x0x0x0x 00 или 5x5x5x5x5x 00 или FX0x8x0x0x0x 00
					if(NodeRes1 == null)
					{
						NodeRes1 = (XmlElement)NodeRes.SelectSingleNode("rows/row[@key = \""+Strings.Left(mCellKey, 7)+"00000\"]");	// Поиск динамической строки по шаблону 8x8x8x8x8x 00 или DX0x3x0x0x0x 00
						if(NodeRes1 != null)
						{
							if(GetAttr(NodeRes1, "type", "") == cDynamic)
							{
								// Cells of a dynamic row are stored with characters 8-10 zeroed.
								// For example, a key of 7 characters + "123" + "45" is searched as
								// the same 7 characters + "000" + "45".
								mCellKey = Strings.Left(mCellKey, 7)+"000"+Strings.Right(mCellKey, 2);
							}
							else
							{
								NodeRes1 = null;
							}
						}
					}
				}
			}
			else
			{
				NodeRes1 = aNodeRow;
				if(GetAttr(NodeRes1, "type", "") == cDynamic) mCellKey = Strings.Left(mCellKey, 7)+"000"+Strings.Right(mCellKey, 2);
			}

			NodeRes = null;
			if(NodeRes1 != null)
			{
				NodeRes2 = (XmlElement)NodeRes1.SelectSingleNode("cell[@key = \""+mCellKey+"\"]");
				if(NodeRes2 != null)
				{
					NodeRes = NodeRes2;
				}
				else
				{
					// The b2n_key fallback uses the original key, not the normalised one.
					NodeRes2 = (XmlElement)NodeRes1.SelectSingleNode("cell[@b2n_key = \""+aKey+"\"]");
					if(NodeRes2 != null)
					{
						NodeRes = NodeRes2;
					}
				}
			}
			
			return NodeRes;
		}		// private XmlElement GetNodeCellByKey(string aKey, XmlElement aNodeRow = null)

		private bool IsRS(string aFormula)
		{
			bool Result = Strings.Left(aFormula,3) == "RS:";
			int i;

			if(Result)
			{
				for(i=3; i<aFormula.Length; i++)
				{
					// Only the listed characters may follow the "RS:" prefix. An empty tail still
					// counts as a match.
					if(Lib2._Lib2.Pos(aFormula[i].ToString(), "0123456789:SMDL_add") == 0)
						{
							Result = false;
							break;
						}
				}
			}
			else
			{
				Result = Strings.Left(aFormula,4) == "PFR:";
				if(Result)
				{
					for(i=4; i<aFormula.Length; i++)
					{
						if(Lib2._Lib2.Pos(aFormula[i].ToString(), "НДФЛ:0123456789Page.ФамилияИмяОтчество") == 0)
							{
								Result = false;
								break;
							}
					}
				}
			}

			return Result;
		}

		private bool IsSRC(string aFormula)
		{
			bool Result = Strings.Left(aFormula,4) == "SRC:";
			int i;

			if(Result)
			{
				for(i=4; i<aFormula.Length; i++)
				{
					if(Lib2._Lib2.Pos(aFormula[i].ToString(), "NDPI:page:v_0123456789") == 0)
						{
							Result = false;
							break;
						}
				}
			}

			return Result;
		}

		private bool IsKey(string aFormula)
		{
			bool Result = Strings.Left(aFormula,7) == "XML:Key";
			int i;

			if(Result)
			{
				// Checking starts at index 8, so the character right after "XML:Key" is never
				// validated.
				for(i=8; i<aFormula.Length; i++)
				{
					if(Lib2._Lib2.Pos(aFormula[i].ToString(), "0123456789") == 0)
						{
							Result = false;
							break;
						}
				}
			}
			
			return Result;
		}

		private bool IsColumn(string aFormula)
		{
			bool Result = Strings.Left(aFormula,10) == "XML:Column";
			int i;

			if(Result)
			{
				// Checking starts at index 11, so the character right after "XML:Column" is never
				// validated.
				for(i=11; i<aFormula.Length; i++)
				{
					if(Lib2._Lib2.Pos(aFormula[i].ToString(), "0123456789") == 0)
						{
							Result = false;
							break;
						}
				}
			}
			
			return Result;
		}

	}		// public class VPD
}
