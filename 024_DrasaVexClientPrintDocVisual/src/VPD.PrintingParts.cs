/*
 * Builds the list of printable parts for a report variant from the Part elements of its print
 * template. Each part gets a dynamic flag and copy count from its Key, a display name from
 * NamePage or a numbered default, and an initial checked state shared by the program and user
 * flags. Parts are appended to the variant's Parts in template order.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using Microsoft.VisualBasic;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.PrintDoc.Eval;
using DrasaVex.Client.PrintDoc.PrnServices;
using DrasaVex.Client.PrintDoc.Visual;
using RENBERIO.Report;
using RENBERIO.SysLib;
using RENBERIO.SysLib.Lib2;
using System;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class VPD
    {
		private void CalculatePrintingParts(ReportVariant aVariant)
		{
			// The variant's previous parts are replaced, so each call rebuilds the list from
			// scratch.
			aVariant.Parts = new PrintingParts();
			XmlElement vPrintTempl = GetPrintTemplateRootNode(aVariant.PrintTemplate, false);
			foreach (XmlNode vNT in vPrintTempl.ChildNodes)
			{
				// Text and comment nodes are skipped, and elements not named Part fall through the
				// switch unhandled.
				if (vNT.NodeType == XmlNodeType.Element)
				{
					XmlElement vNC = (XmlElement)vNT;
					switch (vNC.Name)
					{
						case "Part":
							PrintingPart vPart = new PrintingPart();
							vPart.IsDynamic = false;
							vPart.DynamicsCount = 1;
							dynamic vIndexed = vNC.GetAttribute("Indexed");
							if (vIndexed != "")
							{
								dynamic vKey = vNC.GetAttribute("Key");
								if (vKey != "")
								{
									uint vDynamicCount = GetDynamicCountFT(Convert.ToString(vKey), 0, 0, GetAttr(vNC, "Count", ""));
									// Keys starting with RS:, SRC: or PFR: make the part dynamic
									// even at a zero count; other keys need a count of at least
									// one, or a non-null fParameters.
									if (Strings.Left(vKey.ToString(), 3) == "RS:" ||
										Strings.Left(vKey.ToString(), 4) == "SRC:" ||
										Strings.Left(vKey.ToString(), 4) == "PFR:")
									{
										vPart.IsDynamic = true;
										vPart.DynamicsCount = vDynamicCount;
									}
									else if (vDynamicCount >= 1)
									{
										vPart.IsDynamic = true;
										vPart.DynamicsCount = vDynamicCount;
									}
									else if (fParameters != null)
									{
										vPart.IsDynamic = true;
										vPart.DynamicsCount = vDynamicCount;
									}
								}
							}
							dynamic vNamePage = vNC.GetAttribute("NamePage");
							string vPartName;
							if (vNamePage != "")
							{
								vPartName = vNamePage.ToString();
								// A leading "==" loses only its first character, so "==Total" is
								// shown literally as "=Total" instead of being evaluated.
								if (Strings.Left(vPartName, 2) == "==")
								{
									vPartName = Strings.Mid(vPartName, 2);
								}
								else if (Strings.Left(vPartName, 1) == "=")
								{
									// When "('" appears, everything from it on is replaced by a
									// literal suffix with the copy count, e.g. a count of 3 gives
									// ...'+'{3 ...}'.
									int vPos = Strings.InStr(vPartName, "('", CompareMethod.Binary);
									if (vPos > 0)
									{
										vPartName = Strings.Left(vPartName, vPos - 1) + "'+'{" + Strings.Trim(vPart.DynamicsCount.ToString()) + " экз.}'";
									}
									vPartName = _Lib2.CCStr(fEvaluator.ExecuteAlgoritm(Strings.Mid(vPartName, 2), Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForExecute, true));
								}
							}
							else
							{
								// The count is read before this part is added, so unnamed parts
								// are numbered from zero.
								vPartName = "Часть № " + aVariant.Parts.Count();
							}
							vPart.Name = vPartName;
							bool vCheckBy;
							// Zero copies always leaves the part unchecked, and a dynamic part
							// with more than one copy is checked without evaluating its Condition.
							if (vPart.DynamicsCount == 0)
							{
								vCheckBy = false;
							}
							else if (vPart.IsDynamic && (vPart.DynamicsCount > 1))
							{
								vCheckBy = true;
							}
							else
							{
								dynamic vCondition = vNC.GetAttribute("Condition");
								if (vCondition == "")
								{
									vCheckBy = true;
								}
								else
								{
									// mTemplCount is updated only on this path, so parts taking
									// the other branches leave its earlier value in place.
									mTemplCount = vPart.DynamicsCount;
									vCheckBy = _Lib2.CCBool(fEvaluator.ExecuteAlgoritm(vCondition, Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForSelect, true), true);
								}
							}
							vPart.AllowedByProgram = vCheckBy;
							vPart.CheckByUser = vCheckBy;
							// Hidden defaults to false when the attribute is missing.
							vPart.Hidden = _Lib2.ToBoolean(GetAttributeWithNull(vNC, "Hidden"), false);
							aVariant.Parts.AddPart(vPart);
							break;
					}
				}
			}
		}
	}
}
