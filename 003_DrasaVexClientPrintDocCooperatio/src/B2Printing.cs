/*
 * Turns a source file into a PDF with signature stamps drawn on it, or previews a print form built
 * from that file. ToPdfFileWithInfoSign is the entry point. A PDF passes straight to stamping,
 * while an XML file first goes through ImportAndCreateDocument, which asks an external engine to
 * generate print-form files, and the first of these is stamped. AppendToPdfFileInfoSign loads the
 * PDF through the Debenu library and draws each stamp entry through DrawStampStyle3,
 * DrawStampForStyle3 and DrawWrappedText, then saves the result. Import errors go into the shared
 * fLastErrorText, which ToPdfFileWithInfoSign reads back through GetErrorText, while PDF errors
 * are returned through the ref message.
 */
using System.Collections.ObjectModel;
using System.IO;
using DebenuPDFLibraryDLL1811;
using Microsoft.VisualBasic;
using RENBERIO.DQP;
using RENBERIO.Report;
using DrasaVex.Client.PrintDoc.Visual;

namespace DrasaVex.Client.PrintDoc.Cooperation;

public class B2Printing
{
	/// <summary>
	/// Holds the last import error. It is not cleared at the start of a call, so
	/// ImportAndCreateDocument keeps the earlier text when the engine rejects the file.
	/// </summary>
	private string fLastErrorText;

	/// <summary>
	/// Returns true only when CanCreateDocument returns 1, which also fills in the template name,
	/// and VPDX then yields a document. That document is cast to OiXMLDoc and its report is
	/// previewed. A VPDX error is recorded even if a document still comes back.
	/// </summary>
	public bool ImportAndPreviewDocument(string aFileName)
	{
		var flag = false;
		VPDX vPDX;
		DocPrnEngine docPrnEngine;
		object document;
		var xMLTemplateFileName = "";
		docPrnEngine = new DocPrnEngine();
		var fileFormat = "";
		if (docPrnEngine.CanCreateDocument(aFileName, ref xMLTemplateFileName, ref fileFormat) == 1)
		{
			vPDX = new VPDX();
			vPDX.SilentLastError = true;
			document = vPDX.SilentCreateOIPEx(aFileName, xMLTemplateFileName, "");
			if (vPDX.IsLastError())
			{
				fLastErrorText = vPDX.LastErrorText();
			}

			if (document != null)
			{
				((OiXMLDoc)document).GetReport().PreView("");
				flag = true;
			}
		}
		else
		{
			fLastErrorText = "Для файла [" + aFileName + "] печатных форм не реализовано.";
		}

		return flag;
	}

	/// <summary>
	/// Returns the paths of the generated print forms. The collection is empty when the engine does
	/// not accept the file. aType is passed through to CreateEx unchanged.
	/// </summary>
	public Collection<string> ImportAndCreateDocument(string aFileName, int aType = 8)
	{
		DocCreate docCreate;
		var collection = new Collection<string>();
		DocPrnEngine docPrnEngine;
		var xMLTemplateFileName = "";
		docPrnEngine = new DocPrnEngine();
		var fileFormat = "";
		if (docPrnEngine.CanCreateDocument(aFileName, ref xMLTemplateFileName, ref fileFormat) == 1)
		{
			docCreate = new DocCreate();
			docCreate.fXmlTemplateFileName = xMLTemplateFileName;
			collection = docCreate.CreateEx(aFileName, aType);
			fLastErrorText = docCreate.LastErrorText;
		}

		return collection;
	}

	public string GetErrorText() => fLastErrorText;

	public bool ToPdfFileWithInfoSign(string aSourceFile, string aTargetFile,
		Collection<string[]> aSignatureData, ref string rErrorMessage)
	{
		bool flag;
		var errorText = "";
		string sourceFile;
		var targetFile2 = "";
		string extension;
		Collection<string> printFormsPath;
		var needsStamping = false;
		sourceFile = aSourceFile;
		var targetFile = aTargetFile;
		extension = Path.GetExtension(aSourceFile);
		extension = Strings.LCase(extension);
		// Normalises the extension. For example, "a.XML" gives ".XML", then ".xml", then "xml". A
		// name with no extension gives "" and falls to the default error.
		if (extension.Length > 0 && Strings.Left(extension, 1) == ".")
		{
			extension = Strings.Mid(extension, 2);
		}

		switch (extension)
		{
			case "pdf":
				break;
			case "xml":
				// The first generated file replaces the source for stamping. With no target given,
				// the target is the source path minus its extension, so "in/a.xml" becomes "in/a".
				printFormsPath = ImportAndCreateDocument(sourceFile);
				if (printFormsPath != null && printFormsPath.Count > 0)
				{
					targetFile2 = printFormsPath[0];
					sourceFile = targetFile2;
					if (targetFile == "")
					{
						targetFile = Strings.Left(aSourceFile, aSourceFile.Length - extension.Length - 1);
					}

					// Adds ".pdf" unless the name already ends with it in any case. A name of four
					// characters or fewer always gets it, so "a" becomes "a.pdf".
					if (targetFile.Length > 4)
					{
						if (Strings.LCase(Strings.Right(targetFile, 4)) != ".pdf")
						{
							targetFile += ".pdf";
						}
					}
					else
					{
						targetFile += ".pdf";
					}
				}

				// targetFile2 stays empty when no form was produced. The import error is used if
				// there is one, otherwise a generic message.
				if (targetFile2 == "")
				{
					errorText = GetErrorText();
					if (errorText == "")
					{
						errorText = "Сформировать печатную форму из Файла \"" + aSourceFile + "\" не удалось.";
					}
				}

				break;
			default:
				errorText = "Недопустимый формат исходного файла \"" + aSourceFile +
				            "\". Допустимы расширения файлов .doc, .docx, .docm, .xls, .xlsx, .xlsm, .pdf, .xml, .htm, .html, .mht, .mhtml.";
				break;
		}

		if (errorText == "")
		{
			flag = true;
			// A generated form is always stamped, even without signature data, because stamping is
			// the step that saves it to targetFile. A source PDF is rewritten only when there are
			// signature entries; otherwise the method returns true without touching any file.
			if (targetFile2 != "")
			{
				needsStamping = true;
			}
			else if (aSignatureData != null)
			{
				needsStamping = aSignatureData.Count > 0;
			}

			if (needsStamping)
			{
				flag = AppendToPdfFileInfoSign(sourceFile, targetFile, aSignatureData, ref rErrorMessage);
			}
		}
		else
		{
			flag = false;
			rErrorMessage = errorText;
		}

		// The intermediate generated file is deleted on success or failure. Delete errors are
		// swallowed so they cannot change the result.
		if (targetFile2 != "")
		{
			try
			{
				File.Delete(targetFile2);
			}
			catch
			{
			}
		}

		return flag;
	}

	/// <summary>
	/// aSignatureData is a list of string arrays. Element [0] is the stamp type, [1] is "FirstPage"
	/// or "LastPage", [2] is "Left" or "Right", and [3] to [9] are the texts read by
	/// DrawStampForStyle3. An empty aTargetFile overwrites the source. On a load or save failure
	/// the message includes the library error code and its text.
	/// </summary>
	public bool AppendToPdfFileInfoSign(string aSourceFile, string aTargetFile, dynamic aSignatureData,
		ref string rErrorMessage)
	{
		bool flag;
		string savePath;
		PDFLibrary pDFLibrary;
		double num;
		double num2 = 0;
		double num3;
		string stampType;
		var blankPageAdded = false;
		pDFLibrary = OIDebenuQuickPDF.GetDQP();
		if (pDFLibrary != null)
		{
			if (pDFLibrary.LoadFromFile(aSourceFile, "") == 1)
			{
				double firstPageLeftTop;
				double firstPageRightTop;
				double lastPageLeftTop;
				double lastPageRightTop;
				int i;
				if (aSignatureData != null)
				{
					// Each of the four page-and-side columns has its own y position. Every style-3
					// stamp returns the position for the next one, so stamps in the same column
					// are placed one after another instead of overlapping.
					firstPageLeftTop = 32d;
					firstPageRightTop = 32d;
					lastPageLeftTop = 32d;
					lastPageRightTop = 32d;
					for (i = 0; i <= aSignatureData.Count - 1; i++)
					{
						stampType = aSignatureData[i][0];
						switch (stampType)
						{
							case "1":
							case "2":
								// The first type "1" or "2" entry appends one blank A4 page. Later
								// "LastPage" stamps then go on that page, so its column positions
								// restart at 32. "LastPage" stamps that come earlier in the list
								// stay on the former last page. Other type values are ignored.
								if (!blankPageAdded)
								{
									pDFLibrary.NewPage();
									pDFLibrary.SelectPage(pDFLibrary.PageCount());
									pDFLibrary.SetPageSize("A4");
									num = 50d;
									num2 = pDFLibrary.PageHeight() - num;
									blankPageAdded = true;
									lastPageLeftTop = 32d;
									lastPageRightTop = 32d;
								}

								num3 = 0.0;
								num2 = num2 - num3 - 10.0;
								break;
							case "3":
								if (aSignatureData[i][1] == "FirstPage")
								{
									if (aSignatureData[i][2] == "Left")
									{
										firstPageLeftTop = DrawStampStyle3(pDFLibrary, firstPageLeftTop, aSignatureData[i]);
									}
									else if (aSignatureData[i][2] == "Right")
									{
										firstPageRightTop = DrawStampStyle3(pDFLibrary, firstPageRightTop, aSignatureData[i]);
									}
								}
								else if (aSignatureData[i][1] == "LastPage")
								{
									if (aSignatureData[i][2] == "Left")
									{
										lastPageLeftTop = DrawStampStyle3(pDFLibrary, lastPageLeftTop, aSignatureData[i]);
									}
									else if (aSignatureData[i][2] == "Right")
									{
										lastPageRightTop = DrawStampStyle3(pDFLibrary, lastPageRightTop, aSignatureData[i]);
									}
								}

								break;
						}
					}
				}

				savePath = aTargetFile;
				if (savePath == "")
				{
					savePath = aSourceFile;
				}

				if (pDFLibrary.SaveToFile(savePath) == 1)
				{
					flag = true;
				}
				else
				{
					var errorCode = pDFLibrary.LastErrorCode();
					rErrorMessage = "Файл \"" + savePath + "\" не может быть записан. Код причины " +
					                errorCode + ". " + DebenuPDF_LastErrorText(errorCode) + ".";
					flag = false;
				}
			}
			else
			{
				// The message carries both the numeric code and the text from
				// DebenuPDF_LastErrorText.
				var errorCode = pDFLibrary.LastErrorCode();
				rErrorMessage = "Не удалось загрузить (открыть) файл \"" + aSourceFile + "\". Код причины " +
				                errorCode + ". " + DebenuPDF_LastErrorText(errorCode) + ".";
				flag = false;
			}
		}
		else
		{
			rErrorMessage =
				"Не удалось создать DebenuPDFLibraryAX1811.PDFLibrary. Вероятно на компьютере не установлен Foxit Quick PDF Library.";
			flag = false;
		}

		return flag;
	}

	/// <summary>
	/// Maps a Debenu library error code to readable text. Unlisted codes get a generic message.
	/// </summary>
	private string DebenuPDF_LastErrorText(int aCode)
	{
		string result;
		switch (aCode)
		{
			case 101:
				result = "The Strength parameter passed to the Encrypt function was invalid";
				break;
			case 102:
				result =
					"The Permissions parameter passed to the Encrypt function was invalid. Use the EncodePermissions function to construct a value for this parameter";
				break;
			case 103:
				result = "The Encrypt function was used on a document that was already encrypted";
				break;
			case 104:
				result = "The Encrypt function failed for an unknown reason";
				break;
			case 201:
				result = "The SetInformation function failed because the document is encrypted";
				break;
			case 202:
				result = "The Key parameter passed to the SetInformation function was out of range";
				break;
			case 301:
				result = "An invalid combination of barcode and option was sent to the DrawBarcode function";
				break;
			case 302:
				result = "Non-numeric characters were sent to DrawBarcode using EAN-13";
				break;
			case 303:
				result = "The EAN-13 barcode has an invalid checksum character";
				break;
			case 401:
				result = "Не удалось открыть входной файл";
				break;
			case 402:
				result = "Выходной файл уже существует и не может быть удален";
				break;
			case 403:
				result = "Не удалось открыть выходной файл";
				break;
			case 404:
				result = "Неверный пароль";
				break;
			case 405:
				result = "Документ не зашифрован";
				break;
			case 406:
				result = "Документ уже зашифрован";
				break;
			case 407:
				result = "Invalid encryption strength";
				break;
			case 408:
				result = "Invalid Permissions";
				break;
			case 409:
				result = "Неверная файловая структура, файл поврежден";
				break;
			case 410:
				result = "Один из входных файлов зашифрован";
				break;
			case 411:
				result = "Файл не найден";
				break;
			case 412:
				result = "Неверный список диапазонов страниц";
				break;
			case 501:
				result = "Указанный FileHandle недействителен";
				break;
			case 999:
				result = "Функция не может быть использована, потому что библиотека не разблокирована";
				break;
			default:
				result = "Иные ошибки";
				break;
		}

		return result;
	}

	/// <summary>
	/// Picks the page from aArray[1]; with any other value the current page stays selected.
	/// NormalizePage and SetOrigin(0) give a fixed coordinate frame before the position is
	/// computed.
	/// </summary>
	private double DrawStampStyle3(PDFLibrary aQP, double aTop, dynamic aArray)
	{
		double result;
		int status;
		double stampLeft;
		var pagePosition = aArray[1];
		if (pagePosition == "FirstPage")
		{
			status = aQP.SelectPage(1);
		}
		else if (pagePosition == "LastPage")
		{
			status = aQP.SelectPage(aQP.PageCount());
		}

		status = aQP.NormalizePage(0);
		status = aQP.SetOrigin(0);
		var sidePosition = aArray[2];
		if (sidePosition == "Left")
		{
			stampLeft = 30.0;
		}
		else if (sidePosition == "Right")
		{
			// Right-side stamps are 266 wide with a 20 margin, so on a 595-wide page the stamp
			// starts at 309.
			stampLeft = aQP.PageWidth() - 20.0 - 266.0;
		}
		else
		{
			stampLeft = -1.0;
		}

		// status holds only the result of SetOrigin, so a failed page selection does not stop
		// drawing; an unknown side gives stampLeft = -1 and the stamp is skipped, returning aTop
		// unchanged.
		if (status == 1 && stampLeft >= 0.0)
		{
			result = DrawStampForStyle3(aQP, aArray, stampLeft, aTop, 266.0);
		}
		else
		{
			result = aTop;
		}

		return result;
	}

	/// <summary>
	/// Saves a regular and a bold style with the same size, spacing and colour. It draws three
	/// regular lines indented by 17, a certificate icon, three bold lines indented by 7, and then
	/// an open frame. Wrap widths leave 4 units of right padding, so a 266 stamp wraps at 245 and
	/// 255.
	/// </summary>
	private double DrawStampForStyle3(PDFLibrary aQP, string[] aArray, double aLeft, double aTop, double aWidth = 266.0)
	{
		string bottomLabel = aArray[3];
		string boldLine2 = aArray[4];
		string boldLine1 = aArray[5];
		string infoLine = aArray[6];
		string certificateNumber = aArray[7];
		string validFrom = aArray[8];
		string validTo = aArray[9];
		aQP.AddTrueTypeFont("Arial {1251}", 0);
		aQP.SetTextSize(7.0);
		aQP.SetTextAlign(0);
		aQP.SetTextSpacing(-1.5);
		aQP.SetTextColor(0.0, 0.269, 0.609);
		aQP.SaveStyle("SignStamp");
		aQP.AddTrueTypeFont("Arial [Bold] {1251}", 0);
		aQP.SetTextSize(7.0);
		aQP.SetTextAlign(0);
		aQP.SetTextSpacing(-1.5);
		aQP.SetTextColor(0.0, 0.269, 0.609);
		aQP.SaveStyle("SignStampBold");
		aQP.ApplyStyle("SignStamp");
		aQP.SetTransparency(12);
		// The first line starts 0.2 text heights past aTop.
		var cursor = DrawWrappedText(aQP, "Действует с " + validFrom + " по " + validTo, aLeft + 17.0,
			aTop + aQP.GetTextHeight() * 0.2, aWidth - 17.0 - 4.0);
		cursor = DrawWrappedText(aQP, "Сертификат № " + certificateNumber, aLeft + 17.0, cursor, aWidth - 17.0 - 4.0);
		cursor = DrawWrappedText(aQP, infoLine, aLeft + 17.0, cursor, aWidth - 17.0 - 4.0);
		aQP.SetTransparency(0);
		// The icon sits in the gutter left of the regular lines and extends 8 units below the
		// cursor. The bold lines start at the same cursor, at x + 7.
		DrawCertificateImage(aQP, aLeft + 7.0, cursor);
		aQP.ApplyStyle("SignStampBold");
		aQP.SetTransparency(12);
		// aPlusH 0.075 moves the first bold line's text by 0.075 text heights and its returned
		// cursor by 0.15.
		cursor = DrawWrappedText(aQP, boldLine1, aLeft + 7.0, cursor, aWidth - 7.0 - 4.0, 0.075);
		cursor = DrawWrappedText(aQP, boldLine2, aLeft + 7.0, cursor, aWidth - 7.0 - 4.0);
		cursor = DrawWrappedText(aQP, bottomLabel, aLeft + 7.0, cursor, aWidth - 7.0 - 4.0);
		aQP.SetLineWidth(1.2);
		aQP.SetLineColor(0.0, 0.269, 0.609);
		// The frame runs from aTop to the last cursor. Its edge at the cursor stops 4 units in
		// from the left and resumes 3 units after the width of the last label, leaving a gap for
		// that label.
		cursor -= aQP.GetTextHeight() * 0.375;
		aQP.StartPath(aLeft + 7.0 - 3.0, cursor);
		aQP.AddLineToPath(aLeft, cursor);
		aQP.AddLineToPath(aLeft, aTop);
		aQP.AddLineToPath(aLeft + aWidth, aTop);
		aQP.AddLineToPath(aLeft + aWidth, cursor);
		aQP.AddLineToPath(aLeft + 7.0 + aQP.GetTextWidth(bottomLabel) + 3.0, cursor);
		aQP.DrawPath(0);
		// The returned value becomes the next stamp's aTop in this column, 0.875 text heights past
		// the frame edge.
		return cursor + aQP.GetTextHeight() * 0.875;
	}

	/// <summary>
	/// Draws a filled six-unit-wide ribbon outline reaching 8 units below aTop. On top of it go a
	/// white circle of radius 3 and a filled circle of radius 1.5, both centred 3 units inside.
	/// </summary>
	private void DrawCertificateImage(PDFLibrary aQP, double aLeft, double aTop, double aWidth = 6.0)
	{
		aQP.SetLineWidth(0.6);
		aQP.SetLineColor(0.0, 0.269, 0.609);
		aQP.SetFillColor(0.0, 0.269, 0.609);
		aQP.StartPath(aLeft + 3.0, aTop - 0.5);
		aQP.AddLineToPath(aLeft, aTop - 6.0 - 2.0);
		aQP.AddLineToPath(aLeft + 2.0, aTop - 6.0 - 2.0);
		aQP.AddLineToPath(aLeft + 3.0, aTop - 3.0);
		aQP.AddLineToPath(aLeft + 4.0, aTop - 6.0 - 2.0);
		aQP.AddLineToPath(aLeft + 6.0, aTop - 6.0 - 2.0);
		aQP.ClosePath();
		aQP.DrawPath(2);
		aQP.SetLineWidth(0.8);
		aQP.SetFillColor(1.0, 1.0, 1.0);
		aQP.DrawArc(aLeft + 3.0, aTop - 3.0, 3.0, 0.0, 360.0, 0, 2);
		aQP.SetFillColor(0.0, 0.269, 0.609);
		aQP.DrawArc(aLeft + 3.0, aTop - 3.0, 1.5, 0.0, 360.0, 0, 2);
	}

	/// <summary>
	/// Replaces every space with character 160, then measures the wrapped height and draws the
	/// block. The text baseline is placed (0.5 − aPlusH) heights inside the block edge, and the
	/// return value is that edge minus (0.15 − 2·aPlusH) heights. For example, with aTop 32, a
	/// wrapped height of 8 and a text height of 8, the edge is 40, the text is drawn at 36 and 38.8
	/// is returned. Empty text returns aTop, so missing fields take no space.
	/// </summary>
	private double DrawWrappedText(PDFLibrary aQP, string aText, double aLeft, double aTop, double aWidth,
		double aPlusH = 0.0)
	{
		double result;
		if (aText != "")
		{
			var text = Strings.Replace(aText, " ", Strings.ChrW(160).ToString(), 1, -1, CompareMethod.Binary);
			var blockTop = aTop + aQP.GetWrappedTextHeight(aWidth, text);
			aQP.DrawWrappedText(aLeft, blockTop - aQP.GetTextHeight() * (0.5 - aPlusH), aWidth, text);
			result = blockTop - aQP.GetTextHeight() * (0.15 - 2.0 * aPlusH);
		}
		else
		{
			result = aTop;
		}

		return result;
	}
}
