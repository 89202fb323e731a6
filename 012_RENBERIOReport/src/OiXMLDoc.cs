/*
 * Turns an XML print template into a paged Report. The root element supplies the metrics mode, the
 * swapping settings and the fonts, and each Part element is then walked as a tree of Body elements
 * whose bands are laid out and paginated. ObrabotkaBody keeps one TBody per nesting level in
 * StackBodys and sends content bands through PutBand, which holds them in CachBands so that bands
 * chained by WithNext stay together. PushGroup checks each finished group against PageFreeHeight,
 * adds break footers, new pages and break headers, and PushBand places the items on CurPage.
 * ReCalcBand, ObrabotkaBand and ObrabotkaElement turn Item elements into TPrintable cells through
 * the shared Band* cursor fields and ask the host for values through events. Page-count cells are
 * recorded while the report is built and filled in once all pages exist.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using RENBERIO.SysLib;
using RENBERIO.Report;


namespace RENBERIO.Report
{
	/// <summary>
	/// Интерпретатор печатных шаблонов в формате xml
	/// </summary>
	public class OiXMLDoc
	{
		/// <summary>
		/// Caption prefix for message boxes; SilentError and ObrabotkaElement append the procedure
		/// name followed by "()".
		/// </summary>
		private const string cMessageBoxTitle = "NORVITOR ИНФОРМ: RENBERIO.Report.OiXMLDoc: ";

		public delegate void BeforePushPageBackgroundHandler(ref TBand aPageBackground);
		/// <summary>
		/// Receives the formula text without its leading '=' and may replace the value by ref;
		/// GetAttr turns a non-null result into a string.
		/// </summary>
		public delegate void EvalAttrHandler(string aName, ref object InOutValue, XmlElement aXmlNodeElement);
		/// <summary>
		/// Receives the Index of the body at the band's level and the cell by ref; ObrabotkaElement
		/// prints whatever c.Text holds after the call.
		/// </summary>
		public delegate void GetDataHandler(object aIndex, ref TItemCell ItemCell);
		/// <summary>
		/// Receives a copy of the level's TBody and a cancel flag that is already preset; leaving
		/// the flag true ends that body's iteration loop.
		/// </summary>
		public delegate void GetIterationHandler(ref TBody aPartBody, ref bool rCancel);
		/// <summary>
		/// Raised after every page AddNewPage creates; setting the flag makes ObrabotkaBody stop at
		/// its next iteration check.
		/// </summary>
		public delegate void OnAddedNewPageHandler(Report aReport, ref bool rCancel);
		public delegate void OnEndProgressHandler(Report aReport);

		/// <summary>
		/// Entry of the attribute stack that a band referencing a typical band pushes for its
		/// items; CalculatedValue is the GetAttr result that FindAttribut returns.
		/// </summary>
		private struct TAttributEx
		{
			public string Name;
			public string Value;
			public string CalculatedValue;
		}

		public struct TBand
		{
			public XmlElement Node;
			/// <summary>
			/// Item coordinates are relative to the band's top; PushBand adds the band's page
			/// offset when it places them.
			/// </summary>
			public TPrintable[] Items;
			/// <summary>
			/// Set by ReCalcBand to BandAllocateTop + BandAllocateH, the completed rows plus the
			/// tallest item of the last row.
			/// </summary>
			public int Height;
			/// <summary>
			/// 0 for an empty band that PutBand ignores, 1 for headers, 2 for plain Band elements,
			/// 3 for footers and 4 for the page background, as assigned in ObrabotkaBody.
			/// </summary>
			public int Type;
			public bool UsePageNo;
			public bool WithNext;
			public bool NewPage;
			public int Level;
			/// <summary>
			/// IndexItem stays -1 unless an item in the band uses CountPages(); PushBand then
			/// records where the reserved cell lands on the page.
			/// </summary>
			public TItemCountPage ItemCountPage;
		}

		/// <summary>
		/// Layout state of one nesting level of Body elements. StackBodys holds one entry per
		/// level, and level 0 is the Part itself.
		/// </summary>
		public struct TBody
		{
			public int Level;
			public string IdBody;
			public bool Indexed;
			/// <summary>
			/// Incremented at the start of every iteration, so the first pass sees 1; GetData
			/// receives it as the row index.
			/// </summary>
			public uint Index;
			public bool WithNext;
			public bool NewPage;
			public string NamePage;
			public bool PrintEmpty;
			public TBand Header;
			public TBand HeaderBreak;
			public TBand FooterBreak;
			public TBand Footer;
			public TBand PageBackground;
			public XmlElement Node;
			public string LeftMargin;
			public string TopMargin;
			public TBand FooterBreakFirst;
			/// <summary>
			/// Selects FooterBreakFirst while 0 and FooterBreak afterwards, both when PushGroup
			/// reserves space and when it prints break footers.
			/// </summary>
			public int CountPushedFooters;
		}

		/// <summary>
		/// Raw attribute strings of one Item that are handed to GetData by ref, so the handler can
		/// read the template and set Text.
		/// </summary>
		public struct TItemCell
		{
			public XmlElement Node;
			public string Rect;
			public string RedLine;
			public string Margins;
			public string Text;
			public string Expr;
			public string Attr;
			public string ExprAttr;
			public string Align;
			public string Frame;
			public string FontId;
			public string InFrames;
			public string Printable;
			public string FillStyle;
			public string Cages;
			public string Bitmap;
		}

		public struct TItemCountPage
		{
			public int IndexItem;
			/// <summary>
			/// Number of digit boxes for the page count; a negative value also sets fill style 2 on
			/// each digit, and 0 prints the number as a single text.
			/// </summary>
			public int InBoxes;
			public Page Page;
		}

		/// <summary>
		/// A single space means no pending continuation. ObrabotkaBand calls ObrabotkaElement on
		/// the same Item again until the value goes back to a space.
		/// </summary>
		public string oldText;
		public XmlDocument PrintTemplate;
		private string mFileName;
		private string mDocName;
		public string FileNameForExport;
		private Report mReport;
		/// <summary>
		/// Default item margins taken from the Part's DefItemMargins; every entry point resets them
		/// to 0 before a run.
		/// </summary>
		private int LeftMarginDef;
		private int TopMarginDef;
		private int RightMarginDef;
		private int BottomMarginDef;
		/// <summary>
		/// Offset taken from CountPages(n) and added to the real page total when page-count cells
		/// are filled; the last such expression seen wins.
		/// </summary>
		private int sPage;
		/// <summary>
		/// Text carried between Items by the InFrames modes; a single space means empty, and "Ё"
		/// marks a suppressed empty cell for the next item that has no InFrames.
		/// </summary>
		private string peren;
		private TBody[] StackBodys;
		private TAttributEx[] StackAttributEx;
		private TItemCountPage[] StackItemCountPage;
		/// <summary>
		/// Bands waiting to print. They are kept until the group after them is complete, so that a
		/// page break decision can see whole WithNext chains.
		/// </summary>
		private System.Collections.ObjectModel.Collection<TBand> CachBands;
		/// <summary>
		/// Last band printed by PushGroup and the body one level above it, used to close and reopen
		/// a subgroup around a page break. LastBody is a struct copy.
		/// </summary>
		private TBand LastBand;
		private TBody LastBody;
		/// <summary>
		/// True from the start of each level-0 iteration until the first PushBand; while it is true
		/// a page break skips the level-0 break footer and header.
		/// </summary>
		private bool IsTopPart;
		private Page CurPage;
		private int PageNo;
		private string CurNamePageExpr;
		private string CurNamePage;
		private int CurDocumentPageNumber;
		private int PageFreeHeight;
		/// <summary>
		/// Pending marks from a Body's NewPage and WithNext that PutBand moves onto the next band
		/// it receives.
		/// </summary>
		private bool PublicFlagNewPage;
		private bool PublicFlagWithNext;
		/// <summary>
		/// Layout cursor shared by all items of the band being calculated: row offset and row
		/// height, next item position, column offset and widest right edge. ReCalcBand resets it.
		/// </summary>
		private int BandAllocateTop;
		private int BandAllocateH;
		private int BandNextY;
		private int BandAllocateLeft;
		private int BandAllocateW;
		private int BandNextX;
		/// <summary>
		/// Frame flags saved when a bracketed tail is split off, so that the continuation pass can
		/// draw its frame.
		/// </summary>
		private uint Frame7;

		public event GetDataHandler GetData;
		public event GetIterationHandler GetIteration;
		public event OnAddedNewPageHandler OnAddedNewPage;
		public event OnEndProgressHandler OnEndProgress;
		public event BeforePushPageBackgroundHandler BeforePushPageBackground;
		public event EvalAttrHandler EvalAttr;

		/// <summary>
		/// When true, errors are stored for IsLastError and LastErrorText instead of being shown in
		/// a message box.
		/// </summary>
		public bool SilentLastError;
		private string fLastErrorText;
		private bool fIsLastError;
		private bool fParentCancel;

		/// <summary>
		/// Интерпретация печатного шаблона и вывод отчета на просмотр
		/// </summary>
		public bool PreView(string aFileName = null, string aDocName = null)
		{
			// mRet is never changed, so PreView returns true even when the template cannot be read
			// or produces no pages; those outcomes reach the caller only through SilentError.
			bool mRet;
			mRet = true;

			// Clears pending marks left by an earlier run, so the first band of this run does not
			// inherit them.
			PublicFlagNewPage = false;
			PublicFlagWithNext = false;

			// Ошибок еще нет
			fIsLastError = false;
			fLastErrorText = "";
			fParentCancel = false;


			// With no file name, the template already held in PrintTemplate is reused and only the
			// document name changes.
			if (aFileName != null)
			{
				if (OpenPrintTemplate(aFileName, aDocName) == false)
				{
					SilentError("Файл " + aFileName + " прочитать не удалось, вероятно, он некорректен.", "PreView");
					return mRet;
				}

			}
			else
			{
				mDocName = aDocName;
			}


			// Without a loaded template nothing is built, and the method still returns true.
			if (PrintTemplate != null)
			{
				// Отступы по умолчанию
				LeftMarginDef = 0;
				TopMarginDef = 0;
				RightMarginDef = 0;
				BottomMarginDef = 0;
				StackBodys = new TBody[0];
				StackAttributEx = new TAttributEx[0];
				StackItemCountPage = new TItemCountPage[0];
				CachBands = null;
				CachBands = new System.Collections.ObjectModel.Collection<TBand>();
				CurPage = null;
				PageNo = 0;
				CurDocumentPageNumber = 0;

				mReport = new RENBERIO.Report.Report();

				// Название документа отчета
				mReport.DocName = mDocName;
				mReport.FileNameForExport = FileNameForExport;

				// The document's second child node is taken as the template root, so exactly one
				// node, such as the XML declaration, has to come before it.
				ObrabotkaDoc(PrintTemplate.ChildNodes[1]);
				// Finish runs before OnEndProgress and before the page count is checked, so
				// handlers see the completed report.
				mReport.Finish();

				if (OnEndProgress != null) OnEndProgress(mReport);

				if (mReport.CountPageInReport() == 0)
				{
					SilentError("В отчете нет ни одной страницы. Просматривать и печатать нечего.", "PreView");
					return mRet;
				}
				//Отображение отчёта
				mReport.PreView(mDocName);
				// The swap folder is deleted after the preview closes only when the global option
				// asks for cleanup after use.
				if (mOIOptions.Get_ClearSwapFolderOption() == mOIOptions.EnClearSwapFolderOption.ocsfAfterUsing)
				{
					mFoldersFiles.DeleteFolder(mReport.PathFolderSwap, true, true);
				}
				// The report is released after the preview, so GetReport returns null once PreView
				// has finished.
				mReport = null;
				Array.Resize(ref StackBodys, 0);
				Array.Resize(ref StackAttributEx, 0);
				Array.Resize(ref StackItemCountPage, 0);

			}

			return mRet;
		}

		/// <summary>
		/// Была ли последняя операция с ошибкой
		/// </summary>
		public bool IsLastError()
		{
			return fIsLastError;
		}
		/// <summary>
		/// Текст ошибки последней операции
		/// </summary>
		public string LastErrorText()
		{
			return fLastErrorText;
		}
		/// <summary>
		/// сформированный отчет
		/// </summary>
		public Report GetReport()
		{
			return mReport;
		}




		// ПРОЦЕДУРЫ

		/// <summary>
		/// Обработка документа
		/// </summary>
		private void ObrabotkaDoc(object oElement)
		{
			// Resets the CountPages offset and the InFrames carry-over text for the new document.
			sPage = 0;
			peren = " ";

			XmlElement XMLElement = (XmlElement)oElement;

			// Defaults to the compatible metrics mode; "new" selects true metrics, and any other
			// value reports an error and keeps the default.
			Report.EnFontMetricsMode lEnFontMetricsMode = Report.EnFontMetricsMode.fmmCompatible;
			string lString = XMLElement.GetAttribute("MetricsMode");
			if (lString != "")
			{
				switch (lString.ToLower())
				{
					case "new":
						lEnFontMetricsMode = Report.EnFontMetricsMode.fmmTrue;
						break;
					case "old":
						lEnFontMetricsMode = Report.EnFontMetricsMode.fmmCompatible;
						break;
					default:
						SilentError("Неизвестный тип метрики (\"" + lString.ToString() + "\", узел /DocTemplate/MetricsMode).", "ObrabotkaDoc");
						break;
				}
			}
			mReport.FontMetricsMode = lEnFontMetricsMode;


			//В режиме ProtectSwapping своппинг отключен, поэтому AllowSwapping учитывается только в отсутствие ProtectSwapping
			lString = XMLElement.GetAttribute("ProtectSwapping");
			// A missing ProtectSwapping counts as "0". Any other value skips ActivateSwapping
			// entirely, and a missing AllowSwapping also counts as "0".
			if (lString == "")
			{
				lString = "0";
			}
			if (lString == "0")
			{
				lString = XMLElement.GetAttribute("AllowSwapping");
				if (lString == "")
				{
					lString = "0";
				}
				mReport.ActivateSwapping(RENBERIO.SysLib.Lib2._Lib2.ToBool(lString));
			}

			// Цикл для обработки шрифтов и секций Part
			foreach (XmlNode XmlNode in XMLElement.ChildNodes)
			{
				if (XmlNode.NodeType == XmlNodeType.Element)
				{
					XmlElement XmlElement = (XmlElement)XmlNode;

					switch (XmlElement.Name)
					{
						case "Fonts":
							//Шрифт по умолчанию
							string fFontName = "Arial";
							string lStr = XmlElement.GetAttribute("Name");
							if (lStr != "")
							{
								fFontName = lStr;
							}

							int fFontSize = 8;
							lStr = XmlElement.GetAttribute("Size");
							if (lStr != "")
							{
								// Convert.ToInt32 throws FormatException on a non-numeric Size.
								fFontSize = Convert.ToInt32(lStr);
							}

							mReport.AddFont(0, fFontName, fFontSize, 400, false, 204, 0, false, false);
							ObrabotkaFonts(XmlElement);

							break;

						case "Part":
							// Free height is set to 0 so that the first group of this Part cannot
							// share a page with the previous Part.
							PageFreeHeight = 0;

							string tattr = XmlElement.GetAttribute("DefItemMargins");
							if (tattr != "")
							{
								string attrDefItemMargins = tattr;
								// DefItemMargins is split on commas as left, top, right, bottom;
								// an empty token keeps the current default, so "4,,4" changes only
								// left and right.
								tattr = RENBERIO.SysLib.Lib2._Lib2.Token(attrDefItemMargins, ",", 1);
								if (tattr != "")
								{
									LeftMarginDef = System.Convert.ToInt32(tattr);
								}
								tattr = RENBERIO.SysLib.Lib2._Lib2.Token(attrDefItemMargins, ",", 2);
								if (tattr != "")
								{
									TopMarginDef = System.Convert.ToInt32(tattr);
								}
								tattr = RENBERIO.SysLib.Lib2._Lib2.Token(attrDefItemMargins, ",", 3);
								if (tattr != "")
								{
									RightMarginDef = System.Convert.ToInt32(tattr);
								}
								tattr = RENBERIO.SysLib.Lib2._Lib2.Token(attrDefItemMargins, ",", 4);
								if (tattr != "")
								{
									BottomMarginDef = System.Convert.ToInt32(tattr);
								}
							}

							// Lays out the whole Part from level 0. The stack is then cleared and
							// LastBand and LastBody are reset, so the next Part does not see this
							// one's bodies.
							ObrabotkaBody(XmlElement, 0);

							for (int i = 0; i < StackBodys.Length; i++)
								StackBodys[i].Node = null;
							Array.Resize(ref StackBodys, 0);

							LastBand = NewEmptyBand(0);
							LastBody = NewEmptyBody();
							break;
					}
				}
			}

			// Подстановка количества страниц в отложенные элементы печати
			{
				// The total is computed once after all pages exist. For example, 7 pages in the
				// report with CountPages(2) gives "9".
				string NumberPage = ((mReport.CountPageInReport()) + sPage).ToString();

				if (StackItemCountPage != null)
				{
					for (int i = 0; i < StackItemCountPage.Length; i++)
					{
						Page mPage = StackItemCountPage[i].Page;
						int mIndexItem = StackItemCountPage[i].IndexItem;
						int mInBoxes = StackItemCountPage[i].InBoxes;
						int count = Math.Abs(mInBoxes);

						TPrintable mPrintable = mPage[mIndexItem];

						if (count > 0)
						{
							// When there are more boxes than digits, the number is rebuilt by
							// IntToStrZero with width count, so every box gets a character.
							if (NumberPage.Length < count)
							{
								NumberPage = RENBERIO.SysLib.Lib2._Lib2.IntToStrZero((int)mReport.CountPageInReport() + sPage, count);
							}

							int mLeft = mPrintable.Left;
							int mWidth = mPrintable.Width;
							int Left_1 = mLeft;
							int Left_2 = mLeft;

							count = NumberPage.Length;
							for (int j = 0; j < count; j++)
							{
								string Value = NumberPage.Substring(j, 1);

								Left_1 = Left_2;
								// The cell width is shared out among the digits by proportional
								// edges. For example, Left 100, Width 61 and three digits give
								// edges 120, 140 and 160, so each digit cell is 21 wide.
								Left_2 = mLeft + ((mWidth - 1) * (j + 1)) / count;

								mPrintable.Left = Left_1;
								mPrintable.Width = Left_2 - Left_1 + 1;
								mPrintable.Text = Value;

								if (mInBoxes < 0)
								{
									mPrintable.FillStyle = 2;
								}

								// Writes into the consecutive page slots that ObrabotkaElement
								// reserved after the page-count cell.
								mPage[mIndexItem + j] = mPrintable;
							}
						}
						else
						{
							// Without boxes the whole number replaces the placeholder text of the
							// single cell.
							mPrintable.Text = NumberPage;
							mPage[mIndexItem] = mPrintable;
						}

					}
				}
			}
		}

		/// <summary>
		/// Adds each Font child to the report. Id is required, and Convert.ToInt32 throws on an
		/// empty value. Missing attributes fall back to size 0, weight 400, charset 204 and
		/// orientation 0. Bold gives weight 700 only for "1", and the other flags go through
		/// ToBool.
		/// </summary>
		private void ObrabotkaFonts(XmlElement Element)
		{
			//Обработка xml
			XmlElement XmlElement;
			//Аттрибуты
			string tattr;
			int attrId, attrSize, attrWeight;
			bool attrItalic;
			int attrCharSet, attrOrientation;
			bool attrUnderline, attrStrikeout;

			foreach (XmlNode XmlNode in Element.ChildNodes)
			{
				if (XmlNode.NodeType == XmlNodeType.Element)
				{
					XmlElement = (XmlElement)XmlNode;
					switch (XmlElement.Name)
					{
						case "Font":

							//Значения по умолчанию
							string attrName = "";
							attrSize = 0;
							attrWeight = 400;
							attrItalic = false;
							attrCharSet = 204;
							attrOrientation = 0;
							attrUnderline = false;
							attrStrikeout = false;

							//Считывание аттрибутов
							tattr = XmlElement.GetAttribute("Id");
							attrId = System.Convert.ToInt32(tattr);

							tattr = XmlElement.GetAttribute("Name");
							if (tattr != "")
							{
								attrName = tattr;
							}

							tattr = XmlElement.GetAttribute("Size");
							if (tattr != "")
							{
								attrSize = System.Convert.ToInt32(tattr);
							}

							tattr = XmlElement.GetAttribute("Orientation");
							if (tattr != "")
							{
								attrOrientation = System.Convert.ToInt32(tattr);
							}

							tattr = XmlElement.GetAttribute("CharSet");
							if (tattr != "")
							{
								attrCharSet = System.Convert.ToInt32(tattr);
							}

							tattr = XmlElement.GetAttribute("Bold");
							if (tattr != "")
							{
								if (tattr == "1")
								{
									attrWeight = 700;
								}
							}

							tattr = XmlElement.GetAttribute("Italic");
							if (tattr != "")
							{
								attrItalic = RENBERIO.SysLib.Lib2._Lib2.ToBool(tattr);
							}

							tattr = XmlElement.GetAttribute("Underline");
							if (tattr != "")
							{
								attrUnderline = RENBERIO.SysLib.Lib2._Lib2.ToBool(tattr);
							}

							tattr = XmlElement.GetAttribute("StrikeOut");
							if (tattr != "")
							{
								attrStrikeout = RENBERIO.SysLib.Lib2._Lib2.ToBool(tattr);
							}

							//Добавление шрифта
							mReport.AddFont(attrId, attrName, attrSize, attrWeight, attrItalic, attrCharSet, attrOrientation, attrUnderline,
											attrStrikeout);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Returns a band with no items, Type 0 and no page-count cell; PutBand ignores such a band
		/// until ReCalcBand gives it a type.
		/// </summary>
		private TBand NewEmptyBand(int Level)
		{
			TBand newEmptyBand = new TBand();
			newEmptyBand.Level = Level;
			newEmptyBand.Height = 0;
			Array.Resize(ref newEmptyBand.Items, 0);
			newEmptyBand.NewPage = false;
			newEmptyBand.Node = null;
			newEmptyBand.WithNext = false;
			newEmptyBand.ItemCountPage.IndexItem = -1;
			return newEmptyBand;
		}
		private TBody NewEmptyBody()
		{
			TBody newEmptyBody = new TBody();
			return newEmptyBody;
		}
		/// <summary>
		/// Recursively lays out one Body at the given nesting level. The level's slot in StackBodys
		/// is reinitialised, and then the element's children are processed once per iteration while
		/// the host, through GetIteration, keeps it going. Child Bands go straight to PutBand,
		/// nested Bodies recurse one level deeper, and header, footer and background elements only
		/// recalculate the level's stored bands.
		/// </summary>
		private void ObrabotkaBody(XmlElement Element, int Level)
		{
			//Расширение стека body при необходимости
			if (StackBodys.Length <= Level + 1)
			{
				Array.Resize(ref StackBodys, Level + 1);
			}

			//Загрузка полос body
			StackBodys[Level].Level = Level;
			StackBodys[Level].IdBody = Element.GetAttribute("Id");
			StackBodys[Level].Indexed = RENBERIO.SysLib.Lib2._Lib2.ToBool(Element.GetAttribute("Indexed"));
			StackBodys[Level].Index = 0;
			StackBodys[Level].WithNext = RENBERIO.SysLib.Lib2._Lib2.ToBool(Element.GetAttribute("WithNext"));

			// The Part level starts on a new page by default and nested levels do not; an explicit
			// NewPage attribute overrides both defaults.
			if (Level == 0)
				StackBodys[Level].NewPage = true;


			string tStr = GetAttributeWithNull(Element, "NewPage");
			if (tStr != null)
			{
				StackBodys[Level].NewPage = RENBERIO.SysLib.Lib2._Lib2.ToBoolean(tStr, false);
			}
			else
			{
				if (Level > 0)
					StackBodys[Level].NewPage = false;
			}

			StackBodys[Level].NamePage = Element.GetAttribute("NamePage");
			StackBodys[Level].PrintEmpty = RENBERIO.SysLib.Lib2._Lib2.ToBool(Element.GetAttribute("PrintEmpty"));
			StackBodys[Level].Header = NewEmptyBand(Level);
			StackBodys[Level].HeaderBreak = NewEmptyBand(Level);
			StackBodys[Level].FooterBreakFirst = NewEmptyBand(Level);
			StackBodys[Level].FooterBreak = NewEmptyBand(Level);
			StackBodys[Level].Footer = NewEmptyBand(Level);
			StackBodys[Level].CountPushedFooters = 0;
			StackBodys[Level].Node = Element;

			XmlElement tEle;
			//Если есть индексация body, то до тех пор пока задано условие, мы будем обрабатывать body
			do
			{
				// A Part iteration starts with nothing printed yet, and NewDocument restarts
				// document numbering so that the next AddNewPage produces 1.
				if (Level == 0)
				{
					IsTopPart = true;

					tStr = GetAttributeWithNull(Element, "NewDocument");
					if (tStr != null)
						if (RENBERIO.SysLib.Lib2._Lib2.ToBoolean(tStr, false))
							CurDocumentPageNumber = 0;
				}

				// OR-ed with any pending mark, so a request from an outer body is not lost before
				// PutBand consumes it.
				PublicFlagNewPage = StackBodys[Level].NewPage || PublicFlagNewPage;
				if (StackBodys[Level].NamePage != "" || Level == 0)
				{
					CurNamePageExpr = StackBodys[Level].NamePage;
				}
				PublicFlagWithNext = StackBodys[Level].WithNext;

				StackBodys[Level].Index++;


				bool fCancel;

				// The handler works on a copy. Only NewPage, WithNext and NamePage are read back
				// from it below, and the stack entry keeps the template values.
				TBody PartBody = StackBodys[Level];
				if (StackBodys[Level].NamePage != "")
				{
					PartBody.NamePage = CurNamePageExpr;
				}

				// Indexed nested bodies with an Id are cancelled unless the handler clears the
				// flag. Otherwise only the second and later passes are preset to cancel, so a body
				// runs once unless the handler asks for more.
				if ((PartBody.Indexed) && (PartBody.IdBody != "") && (Level > 0))
				{
					fCancel = true;
				}
				else
				{
					fCancel = PartBody.Index > 1;
				}

				if (GetIteration != null) GetIteration(ref PartBody, ref fCancel);

				// A cancelled iteration ends the whole call before any of its bands are processed
				// or flushed.
				if (fCancel) return;

				//Завершить обработку, если получен признак отмены
				if (this.fParentCancel) return;


				PublicFlagNewPage = PartBody.NewPage || PublicFlagNewPage;
				PublicFlagWithNext = PartBody.WithNext;


				if (StackBodys[Level].NamePage != "")
				{
					CurNamePage = PartBody.NamePage;
				}


				//Поиск ссылочного Body
				XmlElement XmlElementLink = null;
				string attrLinkPart = null;
				// The link name may be a formula and is resolved through GetAttr. PrivateBody is
				// looked up in the PrivateBodys of the nearest ancestor, while ShareBody is looked
				// up only in TemplateDoc/ShareBodys.
				string tattr = Element.GetAttribute("PrivateBody");
				if (tattr != "")
				{
					tattr = GetAttr("PrivateBody", tattr, ref Element);
					if (tattr != "")
					{
						attrLinkPart = tattr;

						//Поиск ссылочного Body с учетом вложенности
						XmlElement nEle = Element;
						// The upward search stops at the document node, whose node type is not
						// Element.
						while ((XmlElementLink == null) && (nEle.ParentNode.NodeType == XmlNodeType.Element))
						{
							nEle = (XmlElement)nEle.ParentNode;

							XmlElementLink = (XmlElement)nEle.SelectSingleNode("PrivateBodys/" + attrLinkPart);
						}

						if (XmlElementLink == null)
						{
							SilentError("Не найдено описание типового Body " + attrLinkPart + " в разделах PrivateBodys", "ObrabotkaBody");
						}
					}
				}
				else
				{
					tattr = Element.GetAttribute("ShareBody");
					if (tattr != null)
					{
						tattr = GetAttr("ShareBody", tattr, ref Element);

						if (tattr != "")
						{
							attrLinkPart = tattr;

							//Поиск ссылочного Body
							XmlElementLink = (XmlElement)PrintTemplate.SelectSingleNode("TemplateDoc/ShareBodys/" + attrLinkPart);
							if (XmlElementLink == null)
							{
								SilentError("Не найдено описание типового Body " + attrLinkPart + " в разделе ShareBodys", "ObrabotkaBody");
							}
						}
					}
				}

				// Falls back to the Body's own children when there is no link or the lookup
				// failed; the stack entry's Node remains the referencing element.
				if (XmlElementLink == null)
				{
					XmlElementLink = Element;
				}


				//Загрузка полос body::band
				foreach (XmlNode XmlNode in XmlElementLink.ChildNodes)
				{
					if (XmlNode.NodeType == XmlNodeType.Element)
					{
						tEle = (XmlElement)XmlNode;

						switch (tEle.Name)
						{
							case "Band":
								{
									// A plain Band is calculated and handed to PutBand right away,
									// in document order.
									TBand mBand = NewEmptyBand(Level);
									ReCalcBand(ref mBand, tEle, 2);
									PutBand(ref mBand);
									break;
								}
							case "Body":
								{
									// The level's header goes out just before the nested body and
									// its footer right after it. Because headers always chain
									// forward, the header stays with the child's first band.
									PutBand(ref StackBodys[Level].Header);
									ObrabotkaBody(tEle, Level + 1);
									PutBand(ref StackBodys[Level].Footer);
									break;
								}
							// Header and footer elements only recalculate the stored bands. When
							// several target the same band, the later element wins, so a
							// FooterBreakFirst placed before a FooterBreak is overwritten by it.
							case "Header":
							case "PageHeader":
								{
									ReCalcBand(ref StackBodys[Level].Header, tEle, 1);
									break;
								}
							case "HeaderBreak":
							case "PageHeaderBreak":
								{
									ReCalcBand(ref StackBodys[Level].HeaderBreak, tEle, 1);
									break;
								}
							case "FooterBreakFirst":
							case "PageFooterBreakFirst":
								{
									ReCalcBand(ref StackBodys[Level].FooterBreakFirst, tEle, 3);
									break;
								}
							case "FooterBreak":
							case "PageFooterBreak":
								{
									ReCalcBand(ref StackBodys[Level].FooterBreak, tEle, 3);
									ReCalcBand(ref StackBodys[Level].FooterBreakFirst, tEle, 3);
									break;
								}
							case "Footer":
							case "PageFooter":
								{
									ReCalcBand(ref StackBodys[Level].Footer, tEle, 3);
									break;
								}
							case "HeaderAll":
							case "PageHeaderAll":
								{
									ReCalcBand(ref StackBodys[Level].Header, tEle, 1);
									ReCalcBand(ref StackBodys[Level].HeaderBreak, tEle, 1);
									break;
								}
							case "FooterAll":
							case "PageFooterAll":
								{
									ReCalcBand(ref StackBodys[Level].Footer, tEle, 3);
									ReCalcBand(ref StackBodys[Level].FooterBreak, tEle, 3);
									ReCalcBand(ref StackBodys[Level].FooterBreakFirst, tEle, 3);
									break;
								}
							case "PageBackground":
								{
									ReCalcBand(ref StackBodys[Level].PageBackground, tEle, 4);
									break;
								}
						}
					}
				}

				//Если последний элемент, то выводим всю накопленную группу
				if ((Level == 0) && (CachBands.Count > 0))
				{
					PushGroup(true);
				}

			} while (StackBodys[Level].Indexed);
		}

		/// <summary>
		/// Queues one band into CachBands and asks PushGroup to print when the chain allows.
		/// Pending NewPage and WithNext marks are moved onto this band and cleared even if the band
		/// turns out to be empty (Type 0) and is dropped. A footer that directly follows its header
		/// removes that header unless the header's body has PrintEmpty, so an empty group
		/// disappears. Otherwise the footer is bound to the band before it.
		/// </summary>
		private void PutBand(ref TBand Band)
		{
			//Пометка обязательной печати группы полос с новой страницы
			if (PublicFlagNewPage)
			{
				PublicFlagNewPage = false;
				Band.NewPage = true;
			}

			if (PublicFlagWithNext)
			{
				//Сброс метки печати группы полос с неразрывом
				PublicFlagWithNext = false;
				//Пометка полосы на печать группы полос с неразрывом
				Band.WithNext = true;
			}


			//Накопление полос группы
			if (Band.Type != 0)
			{
				bool fWithNext;

				//Подвал после пустого заголовка выводится только при признаке PrintEmpty
				bool mFlagAdd = true;
				if (Band.Type == 3)
				{
					TBand mBand;
					if (CachBands.Count > 0)
					{
						mBand = CachBands[CachBands.Count - 1];
						if (mBand.Type == 1)
						{
							if (StackBodys[mBand.Level].PrintEmpty == false)
							{
								CachBands.RemoveAt(CachBands.Count - 1);
								mFlagAdd = false;
							}
						}
						else
						{
							// The band is removed and added again because the collection returns a
							// struct copy, and changing the copy alone would not update the cached
							// entry.
							mBand = CachBands[CachBands.Count - 1];
							mBand.WithNext = true;
							CachBands.RemoveAt(CachBands.Count - 1);
							CachBands.Add(mBand);
						}
					}
				}
				else if (Band.Type == 1)
				{
					Band.WithNext = true;
				}

				if (mFlagAdd)
				{
					//Для головной полосы может быть признак WithNext перенесен от тела
					if (Band.NewPage)
						//В этом случае переносить на новую страницу не нужно
						Band.WithNext = false;


					fWithNext = false;
					//Вывод группы полос если условия
					if (Band.WithNext)
					{
						if (CachBands.Count == 0)
						{
							fWithNext = true;
						}
						else
						{
							TBand mBand = CachBands[CachBands.Count - 1];
							fWithNext = mBand.WithNext;
						}
					}

					//Добавление полосы
					CachBands.Add(Band);

					if (!fWithNext)
					{
						PushGroup();
					}
				}
			}
		}

		/// <summary>
		/// Prints the first complete group in CachBands: the bands up to and including the first
		/// one whose WithNext is false. For example, with [header, row1, row2] the group is header
		/// plus row1. It prints only once the following group is complete too, or when FlagLast is
		/// set. Before printing, it decides whether a page break is needed, closes the page with
		/// break footers and reopens it with break headers.
		/// </summary>
		private void PushGroup(bool FlagLast = false)
		{
			bool mFoldFromWithNext = false;
			//Высчитать размер группы (с неразрывом)
			int H = 0; //Высота головной части полос
			int CountBands = 0; //Количество головных полос (+ с неразрывом) в кеше
			for (int i = 0; i < CachBands.Count; i++)
			{
				TBand mBand = CachBands[i];

				H += mBand.Height;
				CountBands++;
				if (mBand.WithNext == false)
				{
					mFoldFromWithNext = true;
					break;
				}
			}

			// Callers reach here only with a non-empty cache: PutBand has just added a band, and
			// ObrabotkaBody checks Count first.
			bool mNewPage = ((TBand)CachBands[0]).NewPage;

			if (mFoldFromWithNext)
			{
				bool lNextGroupComplete = false;

				//Высчитать размер следующей группы
				int H2 = 0; //Высота не головной части полос
				int CountBands2 = 0; //Количество не головных полос
				// Only finds out whether the group after the first one is complete; H2 and
				// CountBands2 are not used further.
				for (int i = CountBands; i < CachBands.Count; i++)
				{
					TBand mBand = CachBands[i];

					H2 += mBand.Height;
					CountBands2++;
					if (mBand.WithNext == false)
					{
						lNextGroupComplete = true;
						break;
					}
				}

				//Первая страница отчета
				if (mReport.CountPageInReport() == 0)
				{
					AddNewPage(0);
				}

				if (lNextGroupComplete || FlagLast)
				{
					//Проверка доступного свободного пространства с учетом подвалов
					int xH = H;
					TBand lBand = CachBands[CountBands - 1];
					if (lBand.Level > 0)
					{
						if (lBand.Type != 3)
						{
							if (StackBodys[lBand.Level - 1].CountPushedFooters == 0)
							{
								xH = xH + StackBodys[lBand.Level - 1].FooterBreakFirst.Height;
							}
							else
							{
								xH = xH + StackBodys[lBand.Level - 1].FooterBreak.Height;
							}
						}

						if (StackBodys[0].CountPushedFooters == 0)
						{
							xH = xH + StackBodys[0].FooterBreakFirst.Height;
						}
						else
						{
							xH = xH + StackBodys[0].FooterBreak.Height;
						}
					}
					if ((PageFreeHeight < xH) || (mNewPage))
					{
						// A page that is still empty is not broken again, so an oversized group or
						// a NewPage group on a fresh page does not leave a blank page.
						if (PageFreeHeight < CurPage.HeightClient)
						{
							bool lWithFooter;
							// Before a break inside a subgroup deeper than level 1, the subgroup's
							// break footer is printed unless the new group starts with a header.
							// The counter is raised on the LastBody copy and on the stack entry
							// separately, because LastBody is a struct copy.
							if ((LastBand.Type != 3) && (LastBand.Level > 1))
							{
								//Печать подвала подгруппы перед переносом
								if (CachBands[0].Type != 1)
								{
									if (LastBody.CountPushedFooters == 0)
									{
										PushBand(LastBody.FooterBreakFirst);
									}
									else
									{
										PushBand(LastBody.FooterBreak);
									}
									LastBody.CountPushedFooters += 1;
									StackBodys[LastBand.Level - 1].CountPushedFooters += 1;
								}
								lWithFooter = true;
							}
							else
							{
								lWithFooter = false;
							}

							// While nothing of the current Part iteration has been printed, the
							// page is simply changed without the Part's break footer and break
							// header.
							if (IsTopPart)
							{
								AddNewPage(CachBands[0].Level);
							}
							else
							{
								//Печать подвала перед переносом
								if (StackBodys[0].CountPushedFooters == 0)
								{
									PushBand(StackBodys[0].FooterBreakFirst);
								}
								else
								{
									PushBand(StackBodys[0].FooterBreak);
								}
								StackBodys[0].CountPushedFooters += 1;

								//Печать сквозного заголовка после переноса
								AddNewPage(CachBands[0].Level);
								PushBand(StackBodys[0].HeaderBreak);
							}

							//Вывод заголовка подгруппы, перенесенной на новый лист
							if ((lWithFooter) && (CachBands[0].Type != 1))
							{
								PushBand(LastBody.HeaderBreak);
							}
						}
					}

					//Печать накопленной группы с неразрывом
					for (int i = 0; i < CountBands; i++)
					{
						TBand mBand = CachBands[0];
						PushBand(mBand);
						LastBand = mBand;
						if (LastBand.Level > 0)
						{
							LastBody = StackBodys[LastBand.Level - 1];
						}
						else
						{
							LastBody = NewEmptyBody();
						}
						CachBands.RemoveAt(0);
					}
				}
			}
		}


		/// <summary>
		/// Places one band on CurPage at the current fill position. Bands that show a page number
		/// are first recalculated on the by-value copy, so PageNo() reflects the page they are
		/// placed on while the cached band keeps its old items. Backgrounds sit at the page origin
		/// without using space, and Part-level footers go to the page bottom.
		/// </summary>
		private void PushBand(TBand Band)
		{
			TPrintable Printable;
			bool UsePageNo;
			int Top = 0;

			//Пересчитать полосу, если в ней выводится номер страницы
			if (Band.UsePageNo)
			{
				ReCalcBand(ref Band, null, 0);
			}


			//Запоминание элементов полосы для вставки в будущем счётчика страниц
			if (Band.ItemCountPage.IndexItem >= 0)
			{
				int l2 = StackItemCountPage.Length + 1;
				Array.Resize(ref StackItemCountPage, l2);
				StackItemCountPage[l2 - 1] = Band.ItemCountPage;
				StackItemCountPage[l2 - 1].Page = CurPage;
				StackItemCountPage[l2 - 1].IndexItem = CurPage.Count + Band.ItemCountPage.IndexItem;
			}


			if (Band.Type != 4)
			{
				UsePageNo = false;

				// A Part-level footer is placed at the bottom and takes all remaining space unless
				// Align="T", which places it right after the previous bands. For example, client
				// height 1000 and a footer 80 high put its top at 920.
				if ((Band.Type == 3) && (Band.Level == 0))
				{
					UsePageNo = false;
					//Если атрибут задан, подвал может выводиться сразу за предыдущими полосами
					string mTmp = Band.Node.GetAttribute("Align");
					if (mTmp != "")
					{
						UsePageNo = (mTmp == "T");
					}
				}
				else
				{
					UsePageNo = true;
				}

				if (UsePageNo)
				{
					// A normal band goes right after the used part of the page. For example,
					// client height 1000 with 400 free gives top 600, and the free space shrinks
					// by the band height.
					Top = CurPage.HeightClient - PageFreeHeight;
					PageFreeHeight -= Band.Height;
				}
				else
				{
					Top = CurPage.HeightClient - Band.Height;
					PageFreeHeight = 0;
				}
			}

			for (int i = 0; i < Band.Items.Length; i++)
			{
				Printable = Band.Items[i];
				// Band-relative tops become page coordinates here.
				Printable.Top = Top + Printable.Top;
				CurPage.AddPrintable(ref Printable);
			}

			IsTopPart = false;
		}

		/// <summary>
		/// Adds a page using the setup of the current Part (StackBodys[0].Node): paper,
		/// orientation, margins in millimetres converted to pixels, page name and document page
		/// number. It then prints the nearest page background from Level outward and lets
		/// OnAddedNewPage cancel the rest of the run.
		/// </summary>
		private void AddNewPage(int Level = 0)
		{
			//Новая страница
			TBody mBody;
			string mAttr;

			int mPagePaperSize;
			int mPageOrientation;
			int Left, Top, Right, Bottom;
			// PageNo counts pages in this run; CurDocumentPageNumber counts within the current
			// document and is reset by NewDocument.
			PageNo += 1;
			CurDocumentPageNumber += 1;

			mBody = StackBodys[0];

			// По умолчанию А4
			mPagePaperSize = 9;
			mAttr = mBody.Node.GetAttribute("Paper");
			if (mAttr != "")
			{
				switch (mAttr)
				{
					case "A4":
						mPagePaperSize = 9;
						break;

					default:
						mPagePaperSize = 9;
						break;
				}
			}

			//По умолчанию книжная
			mPageOrientation = 1;
			mAttr = mBody.Node.GetAttribute("Orientation");
			// Only the exact value "Landscape" switches the orientation; any other value keeps
			// portrait.
			if ((mAttr != "") && (mAttr == "Landscape"))
			{
				mPageOrientation = 2;
			}

			//Поля по умолчанию
			mAttr = mBody.Node.GetAttribute("Margins");
			if (mAttr != "")
			{
				string attrMargins = mAttr;
				Left = System.Convert.ToInt32(RENBERIO.SysLib.Lib2._Lib2.Token(attrMargins, ",", 1));
				Top = System.Convert.ToInt32(RENBERIO.SysLib.Lib2._Lib2.Token(attrMargins, ",", 2));
				Right = System.Convert.ToInt32(RENBERIO.SysLib.Lib2._Lib2.Token(attrMargins, ",", 3));
				Bottom = System.Convert.ToInt32(RENBERIO.SysLib.Lib2._Lib2.Token(attrMargins, ",", 4));
			}
			else
			{
				// Default margins in millimetres when the Part has no Margins attribute.
				Left = 20;
				Top = 15;
				Right = 10;
				Bottom = 15;
			}

			//Начальный номер страницы документа
			mAttr = GetAttributeWithNull(mBody.Node, "DocumentPageNumber");
			// Because it is read on every new page, each page of the Part receives this exact
			// number while the attribute is present.
			if (mAttr != null)
			{
				CurDocumentPageNumber = System.Convert.ToInt32(mAttr);
			}

			//Добавление страницы в отчет
			CurPage = mReport.AddPage(mPagePaperSize, mPageOrientation, 0, 0,
								   RENBERIO.SysLib.Lib.MMToPixelsX(Left), RENBERIO.SysLib.Lib.MMToPixelsY(Top),
								   RENBERIO.SysLib.Lib.MMToPixelsX(Right), RENBERIO.SysLib.Lib.MMToPixelsY(Bottom), CurNamePage, CurDocumentPageNumber);
			// The new page starts with its full client height free.
			PageFreeHeight = CurPage.HeightClient;

			//Фоновая печать
			for (int i = Level; i >= 0; i--)
			{
				if (StackBodys[i].PageBackground.Type == 4)
				{
					if (BeforePushPageBackground != null) BeforePushPageBackground(ref StackBodys[i].PageBackground);

					PushBand(StackBodys[i].PageBackground);
					break;
				}
			}


			bool fCancel = false;

			if (OnAddedNewPage != null)
			{
				OnAddedNewPage(mReport, ref fCancel);
				// The cancel request is remembered and takes effect the next time ObrabotkaBody
				// checks fParentCancel.
				if (fCancel) fParentCancel = true;
			}
		}


		/// <summary>
		/// Recomputes a band's items and height. A null Node keeps the band's current node and
		/// TypeBand 0 keeps its type, which is how PushBand refreshes page-number bands. The shared
		/// layout cursor is reset before ObrabotkaBand fills Items. Afterwards the height is the
		/// row offset plus the last row's height; for example, a first row ending at 40 followed by
		/// a row 25 high gives 65.
		/// </summary>
		private void ReCalcBand(ref TBand Band, XmlElement Node = null, int TypeBand = 0)
		{
			//Обработка полосы
			if (Node != null)
			{
				Band.Node = Node;
			}
			if (TypeBand > 0)
			{
				Band.Type = TypeBand;
			}

			//Заголовочные полосы печатаются вместе со следующей полосой
			if (Band.Type == 1)
			{
				Band.WithNext = true;
			}

			//Расчет полосы
			Array.Resize(ref Band.Items, 0);
			Band.ItemCountPage.IndexItem = -1;
			BandAllocateTop = 0;
			BandAllocateH = 0;
			BandNextY = 0;
			BandAllocateLeft = 0;
			BandAllocateW = 0;
			BandNextX = 0;

			ObrabotkaBand(Band.Node, ref Band);

			Band.Height = BandAllocateTop + BandAllocateH;
		}

		/// <summary>
		/// Builds the items of one band node and of its nested Band children into the same TBand,
		/// so nested bands continue the same layout cursor. A PrivateBand or ShareBand reference is
		/// resolved like a Body link, and the referencing node's attributes are pushed onto
		/// StackAttributEx, evaluated by GetAttr, for the linked items to read. They are popped
		/// when the band is done.
		/// </summary>
		private void ObrabotkaBand(XmlElement NodeBand, ref TBand Band)
		{
			XmlNode XmlNode = null;
			int l1 = 0;
			int l2 = 0;
			int i;
			string tattr;
			XmlAttribute Attr;

			if (NodeBand != null)
			{
				tattr = NodeBand.GetAttribute("PrivateBand");
				if (tattr != "")
				{
					tattr = GetAttr("PrivateBand", tattr, ref NodeBand);
					if (tattr == "")
					{
						tattr = null;
					}
					else
					{
						//Поиск ссылочной Band (с учетом вложенности)
						XmlElement nEle = NodeBand;
						while ((XmlNode == null) && (nEle.ParentNode.NodeType == XmlNodeType.Element))
						{
							nEle = (XmlElement)nEle.ParentNode;

							XmlNode = nEle.SelectSingleNode("PrivateBands/" + tattr);
						}

						if (XmlNode == null)
						{
							SilentError("Не найдено описание типовой полосы " + tattr + " в разделах PrivateBands", "ObrabotkaBand");
						}
					}
				}
				else
				{
					tattr = NodeBand.GetAttribute("ShareBand");
					if (tattr != "")
					{
						tattr = GetAttr("ShareBand", tattr, ref NodeBand);
						if (tattr == "")
						{
							tattr = null;
						}
						else
						{
							//Поиск ссылочной Band
							XmlNode = PrintTemplate.SelectSingleNode("TemplateDoc/ShareBands/" + tattr);
							if (XmlNode == null)
							{
								SilentError("Не найдено описание типовой полосы " + tattr + " в разделе ShareBands", "ObrabotkaBand");
							}
						}
					}
				}

				// When the node has neither reference attribute, tattr is empty and the node's own
				// children are used.
				if (tattr != "")
				{
					//Формирование стека ссылочных атрибутов
					l1 = StackAttributEx.Length;
					l2 = NodeBand.Attributes.Count;
					Array.Resize(ref StackAttributEx, l1 + l2);
					for (i = 0; i < (l2); i++)
					{
						Attr = NodeBand.Attributes[i];
						int j = l1 + i;
						StackAttributEx[j].Name = Attr.Name;
						StackAttributEx[j].Value = Attr.Value;
						StackAttributEx[j].CalculatedValue = GetAttr(Attr.Name, Attr.Value, ref NodeBand);
					}
				}
				else
				{
					XmlNode = NodeBand;
				}

				// Taken from the referencing node. This overwrites the WithNext that ReCalcBand
				// set for headers, and PutBand sets it again later.
				Band.NewPage = RENBERIO.SysLib.Lib2._Lib2.ToBool(NodeBand.GetAttribute("NewPage"));
				Band.WithNext = RENBERIO.SysLib.Lib2._Lib2.ToBool(NodeBand.GetAttribute("WithNext"));

				if (XmlNode != null)
				{
					oldText = " ";

					//Цикл для обработки элементов, до тех пор пока не кончится текст
					foreach (XmlNode XmlChild in XmlNode.ChildNodes)
					{
						if (XmlChild.NodeType == XmlNodeType.Element)
						{
							//Получение элемента
							XmlElement XmlElement = (XmlElement)XmlChild;

							//Обработка элемента
							switch (XmlElement.Name)
							{
								case "Item":
									// The same Item is processed again while ObrabotkaElement
									// leaves continuation text in oldText.
									do { ObrabotkaElement(XmlElement, ref Band); }
									while (oldText != " ");
									break;
								case "Band":
									ObrabotkaBand(XmlElement, ref Band);
									break;
							}
						}
					}

				}

				if (l2 > 0)
				{
					// Pops this band's attributes, restoring the stack to its size before the
					// band.
					Array.Resize(ref StackAttributEx, l1);
				}
			}
		}

		/// <summary>
		/// Поиск ссылочного значения атрибута
		/// </summary>
		public string FindAttributEx(string Name)
		{
			//Поиск ссылочного значения атрибута
			int i;
			// Searches from the top of the stack, so the innermost referencing band's value wins;
			// returns null when the name is absent.
			string Result = null;

			//если поиск в обратном порядке, то попадаем на вложенные атрибуты
			for (i = StackAttributEx.Length - 1; i >= 0; i--)
			{
				if (StackAttributEx[i].Name == Name)
				{
					Result = StackAttributEx[i].CalculatedValue;
					break;
				}
			}

			return Result;
		}

		/// <summary>
		/// Поиск ссылочного значения атрибута
		/// </summary>
		private string FindAttribut(string Name)
		{
			//Поиск ссылочного значения атрибута
			int i;
			// Same search as FindAttributEx, but an absent name yields an empty string.
			string Result = "";

			//если поиск в обратном порядке, то попадаем на вложенные атрибуты
			for (i = StackAttributEx.Length - 1; i >= 0; i--)
			{
				if (StackAttributEx[i].Name == Name)
				{
					Result = StackAttributEx[i].CalculatedValue;
					break;
				}
			}

			return Result;
		}

		/// <summary>
		/// Turns one Item into printable cells appended to Band.Items and advances the layout
		/// cursor. First it resolves the text (from ExprAttr, Expr, Attr or Text, the GetData
		/// handler and the page expressions), then alignment, frame, font and margins. Next it
		/// sizes the cell from Rect or from the measured text, applies the inline insert and
		/// bracket splitting, and then emits either a single cell, a page-count placeholder or one
		/// cell per character. The InFrames modes can cut, carry or suppress text across successive
		/// Items through peren.
		/// </summary>
		private void ObrabotkaElement(XmlElement Element, ref TBand Band)
		{
			int Left, Top;

			//Текст для печати
			string Expr = "";

			string ExprAttr = "";

			string Rect1 = "";
			string Rect2 = "";
			string Rect3 = "";
			string Rect4 = "";
			int Width, WidthTemp;
			int Height;

			int mFontId;
			int LenText;
			uint AlignPDF;

			uint FramePDF = 0;
			int RedLine;

			string AttrBitmap = "";
			object bitmap = null;

			int MarginLeft;
			int MarginTop;
			int MarginRight;
			int MarginBottom;
			TItemCell c;
			int ttE;

			bool lFlagCountPages = false;
			int ac;
			string mAttr;
			int mFrame;
			int mFontIdTemp;

			//Количество клеток для посимвольного вывода и признак заливки клеток (если отрицательно)
			int lCountBoxes = 0;
			int lInBoxes = 0;
			bool lWrapped = false;

			int i, i2; // Указатели для работы в цикле
			int Left_1, Left_2, Top_1, Top_2;
			string lChars;
			string lTail;

			string mText;
			string mLine;
			int mLineMaxLen;
			int mCaretReturn;
			int p;

			Top = 0;
			Height = 0;
			Width = 0;

			c.Node = Element;
			c.Rect = Element.GetAttribute("Rect");
			c.Align = Element.GetAttribute("Align");
			c.Frame = Element.GetAttribute("Frame");
			c.FontId = Element.GetAttribute("Font");
			c.InFrames = Element.GetAttribute("InFrames");
			c.RedLine = Element.GetAttribute("RedLine");
			c.Margins = Element.GetAttribute("Margins");
			c.Attr = GetAttributeWithNull(Element, "Attr");
			c.Expr = Element.GetAttribute("Expr");
			c.ExprAttr = Element.GetAttribute("ExprAttr");
			c.Text = GetAttributeWithNull(Element, "Text");
			c.Printable = Element.GetAttribute("Print");
			c.FillStyle = Element.GetAttribute("FillStyle");
			c.Cages = Element.GetAttribute("Cages");
			c.Bitmap = Element.GetAttribute("Bitmap");

			//Формула для расчета
			ExprAttr = c.ExprAttr;
			if (ExprAttr != "")
			{
				ExprAttr = FindAttribut(ExprAttr);
				if (string.IsNullOrEmpty(ExprAttr))
				{
					MessageBox.Show("Не найден вычисляемый атрибут.\r\nExprAttr = \"" + c.ExprAttr + "\"", cMessageBoxTitle + "ObrabotkaElement()", MessageBoxButtons.OK);
				}
				c.Expr = ExprAttr;
			}
			else
			{
				ExprAttr = c.Expr;
			}

			// Runs more than once only when Attr and Text are both given: the attribute value is
			// quoted into ExprAttr, for example "'12'", and the loop then goes through the
			// expression branch and GetData.
			while (true)
			{
				if (!string.IsNullOrEmpty(ExprAttr))
				{
					Expr = ExprAttr;

					//Счетчик страниц со смещением: CountPages(n)
					if ((Expr.Length > 12) && (Expr.Substring(0, 11) == "CountPages("))
					{
						sPage = Convert.ToInt32(Expr.Substring(11, Expr.Length - 12));
						Expr = "CountPages()";
					}

					if (Expr.Contains("PageNo2("))
					{
						Band.UsePageNo = true;
					}

					//Обработка вывода номера страницы
					switch (Expr)
					{
						// Prints the current page count, zero-padded to the InFrames width (2 when
						// it is empty), and marks the band so that PushBand recalculates it on the
						// page where it lands.
						case "PageNo()":
							ExprAttr = c.InFrames;
							mAttr = (string.IsNullOrEmpty(ExprAttr) ? "2" : Convert.ToInt32(ExprAttr).ToString());
							ac = Convert.ToInt32(mAttr);
							Expr = RENBERIO.SysLib.Lib2._Lib2.IntToStrZero(Convert.ToInt32(mReport.CountPageInReport()), ac);
							Band.UsePageNo = true;
							break;

						// Prints a space for now; lFlagCountPages makes the cell reserve slots
						// that ObrabotkaDoc fills with the final total.
						case "CountPages()":
							Expr = " ";
							lFlagCountPages = true;
							break;

						default:
							if (c.Text != null)
							{
								Expr = c.Text;
							}
							else
							{
								Expr = "";
							}

							if (GetData != null)
							{
								GetData(StackBodys[Band.Level].Index, ref c);
							}

							//Символ Chr(127) в тексте заменяется значением, полученным от обработчика
							if (!string.IsNullOrEmpty(Expr))
							{
								// Each Chr(127) in the template text is replaced by the value
								// GetData put into c.Text, and the handler is then called again
								// with the combined text in c.Expr.
								int i3 = Microsoft.VisualBasic.Strings.InStr(1, Expr, (Microsoft.VisualBasic.Strings.Chr(127)).ToString(), Microsoft.VisualBasic.CompareMethod.Binary);
								if (i3 > 0)
								{
									do
									{
										c.Expr = Microsoft.VisualBasic.Strings.Left(Expr, i3 - 1) + c.Text + Microsoft.VisualBasic.Strings.Mid(Expr, i3 + 1);
										Expr = c.Expr;
										i3 = Microsoft.VisualBasic.Strings.InStr(1, Expr, (Microsoft.VisualBasic.Strings.Chr(127)).ToString(), Microsoft.VisualBasic.CompareMethod.Binary);
									} while (!(i3 <= 0));
									if (this.GetData != null)
									{
										this.GetData(this.StackBodys[Band.Level].Index, ref c);
									}
								}
							}

							// Whatever c.Text holds after the handler calls is printed, and an
							// empty result becomes a single space.
							Expr = RENBERIO.SysLib.Lib2._Lib2.ToString(c.Text, false);
							if (Expr == "")
							{
								Expr = " ";
							}
							break;
					}
					break;
				}

				ExprAttr = c.Attr;
				if (ExprAttr == null)
				{
					if (c.Text != null)
					{
						Expr = c.Text;
					}
					break;
				}

				// With Attr and no Text, the stacked attribute value is printed directly; an
				// unknown name gives an empty string.
				Expr = FindAttribut(ExprAttr);
				if (c.Text == null)
				{
					break;
				}

				//Значение атрибута передается как строковая константа
				ExprAttr = "'" + Expr + "'";
				c.Expr = ExprAttr;
			}

			//Выравнивание текста
			AlignPDF = 0;
			if (c.Align != "")
			{
				// The first letter sets the horizontal bits (R 0x10, C 0x40) and the second letter
				// the vertical bits (B 0x4, C 0x20); the lowercase forms, and l and t, also set
				// 0x80.
				switch (c.Align.Substring(0, 1))
				{
					case "R":
						AlignPDF = AlignPDF | 0x10;
						break;
					case "r":
						AlignPDF = AlignPDF | 0x80 | 0x10;
						break;
					case "C":
						AlignPDF = AlignPDF | 0x40;
						break;
					case "c":
						AlignPDF = AlignPDF | 0x80 | 0x40;
						break;
					case "l":
						AlignPDF = AlignPDF | 0x80;
						break;
				}
				if (c.Align.Length > 1)
				{
					switch (c.Align.Substring(1, 1))
					{
						case "B":
							AlignPDF = AlignPDF | 0x4;
							break;
						case "b":
							AlignPDF = AlignPDF | 0x80 | 0x4;
							break;
						case "C":
							AlignPDF = AlignPDF | 0x20;
							break;
						case "c":
							AlignPDF = AlignPDF | 0x80 | 0x20;
							break;
						case "t":
							AlignPDF = AlignPDF | 0x80;
							break;
					}
				}
			}

			//Рамка вокруг текста
			FramePDF = 0;
			mFrame = 0;
			//Изображение ячейки
			if (c.Cages != "")
			{
				AttrBitmap = c.Cages;
			}
			mAttr = c.Frame;
			if (mAttr != "")
			{
				// Each of the four characters set to "1" turns on one frame bit; a fourth
				// character "2" instead selects underlined boxes for per-character output.
				if (mAttr.Length == 4)
				{
					if (mAttr.Substring(0, 1) == "1")
					{
						FramePDF = FramePDF | 0x4;
					}
					if (mAttr.Substring(1, 1) == "1")
					{
						FramePDF = FramePDF | 0x1;
					}
					if (mAttr.Substring(2, 1) == "1")
					{
						FramePDF = FramePDF | 0x40;
					}
					if (mAttr.Substring(3, 1) == "1")
					{
						FramePDF = FramePDF | 0x10;
					}
					if (mAttr.Substring(3, 1) == "2")
					{
						mFrame = 2;
					}
				}
				else
				{
					MessageBox.Show("Значения атрибута Frame должно быть длиной 4 символа.\r\nFrame = \"" + mAttr + "\"", cMessageBoxTitle + "ObrabotkaElement()", MessageBoxButtons.OK);
				}
			}

			//Шрифт
			mFontId = 0;
			mAttr = c.FontId;
			if (mAttr != "")
			{
				// A font id that the report does not know is reported, and the item falls back to
				// font 0.
				mFontIdTemp = Convert.ToInt32(mAttr);
				if (mReport.Fonts(mFontIdTemp, false) != null)
				{
					mFontId = mFontIdTemp;
				}
				else
				{
					MessageBox.Show("Не найден указанный шрифт.\r\nFont = \"" + c.FontId + "\"", cMessageBoxTitle + "ObrabotkaElement()", MessageBoxButtons.OK);
				}
			}

			//Угол шрифта
			int mFontOrientation = mReport.Fonts(mFontId, false).Orientation;

			//Красная строка
			RedLine = 0;
			mAttr = c.RedLine;
			if (mAttr != "")
			{
				RedLine = Convert.ToInt32(mAttr);
			}

			//Отступы
			MarginLeft = LeftMarginDef;
			MarginTop = TopMarginDef;
			MarginRight = RightMarginDef;
			MarginBottom = BottomMarginDef;
			mAttr = c.Margins;
			if (mAttr != "")
			{
				string attrMargins = mAttr;
				mAttr = RENBERIO.SysLib.Lib2._Lib2.Token(attrMargins, ",", 1);
				if (!string.IsNullOrEmpty(mAttr))
				{
					MarginLeft = Convert.ToInt32(mAttr);
				}

				mAttr = RENBERIO.SysLib.Lib2._Lib2.Token(attrMargins, ",", 2);
				if (!string.IsNullOrEmpty(mAttr))
				{
					MarginTop = Convert.ToInt32(mAttr);
				}

				mAttr = RENBERIO.SysLib.Lib2._Lib2.Token(attrMargins, ",", 3);
				if (!string.IsNullOrEmpty(mAttr))
				{
					MarginRight = Convert.ToInt32(mAttr);
				}

				mAttr = RENBERIO.SysLib.Lib2._Lib2.Token(attrMargins, ",", 4);
				if (!string.IsNullOrEmpty(mAttr))
				{
					MarginBottom = Convert.ToInt32(mAttr);
				}
			}


			//Rect задаёт координату X, координату Y, ширину и высоту
			mAttr = c.Rect;
			if (mAttr != "")
			{
				string attrRect = mAttr;

				Rect1 = RENBERIO.SysLib.Lib2._Lib2.Token(attrRect, ",", 1).Trim(); //координата X
				Rect2 = RENBERIO.SysLib.Lib2._Lib2.Token(attrRect, ",", 2).Trim(); //координата Y
				Rect3 = RENBERIO.SysLib.Lib2._Lib2.Token(attrRect, ",", 3).Trim(); //ширина
				Rect4 = RENBERIO.SysLib.Lib2._Lib2.Token(attrRect, ",", 4).Trim(); //высота
			}

			// An empty X or Y continues from where the previous item ended (right of it or below
			// it).
			if (Rect1 == "")
			{
				Left = this.BandNextX;
			}
			else
			{
				Left = Convert.ToInt32(Rect1);
			}

			if (Rect2 == "")
			{
				Top = this.BandNextY;
			}
			else
			{
				Top = Convert.ToInt32(Rect2);
			}

			//Продолжение текста, не поместившегося в предыдущий проход
			if (oldText != " ")
			{
				Expr = oldText;
				c.Text = Expr;
				oldText = " ";
			}

			// Width follows the measured text plus margins when Rect gives none, or "W" with no
			// row width yet. "W" otherwise stretches to the row's widest right edge; for example,
			// widest 500 and Left 320 give 180.
			if ((Rect3 == "") || ((Rect3 == "W") && (BandAllocateW == 0)))
			{
				//Ширина по тексту
				WidthTemp = mReport.CalcTextWidth(mFontId, Expr, RedLine);
				Width = MarginLeft + MarginRight + WidthTemp;
			}
			else if (Rect3 == "W")
			{
				Width = BandAllocateW - Left;
			}
			else
			{
				Width = Convert.ToInt32(Rect3);
			}

			//Перенесенный текст вида: текст + Chr(1) + дополнительный отступ сверху + Chr(2)
			if (Microsoft.VisualBasic.Strings.Right(Expr, 1) == Microsoft.VisualBasic.Strings.Chr(2).ToString())
			{
				p = Microsoft.VisualBasic.Strings.InStr(1, Expr, Microsoft.VisualBasic.Strings.Chr(1).ToString(), Microsoft.VisualBasic.CompareMethod.Binary);
				mAttr = Expr.Substring(p, Expr.Length - p - 1);
				Expr = Expr.Substring(0, p - 1);

				MarginTop = MarginTop + Convert.ToInt32(mAttr);
				mFontId = 7;
				FramePDF = Frame7;
			}

			// Height follows the measured paragraph for an empty value, for "-N" and for "H" with
			// no row height yet; otherwise "H" stretches to the row height and numbers are taken
			// as given.
			if ((Rect4 == "") || Rect4.Substring(0, 1) == "-" || ((Rect4 == "H") && (BandAllocateH == 0)))
			{
				//Высота по тексту
				Height = mReport.CalcParagraphHeight(Width - MarginLeft - MarginRight, mFontId, Expr, RedLine);

				//Ограничение количества строк: -N
				if ((Rect4.Length > 1) && (Rect4.Substring(0, 1) == "-"))
				{
					// "-N" caps the line count. The height of a single line is measured with "1";
					// for example, two lines of 14 allow 28, so text 42 high is re-measured in
					// font 7.
					i = -Convert.ToInt32(Rect4);
					i2 = mReport.CalcParagraphHeight(Width - MarginLeft - MarginRight, mFontId, "1", RedLine);
					if (i2 * i < Height)
					{
						mFontId = 7;
						Height = mReport.CalcParagraphHeight(Width - MarginLeft - MarginRight, mFontId, Expr, RedLine);
					}
				}

				Height = MarginTop + MarginBottom + Height;
			}
			else if (Rect4 == "H")
			{
				Height = BandAllocateH - Top;
			}
			else
			{
				Height = Convert.ToInt32(Rect4);
			}

			//Обработка текста вида текст~вставка~текст
			i = Microsoft.VisualBasic.Strings.InStr(1, Expr, "~", Microsoft.VisualBasic.CompareMethod.Binary);
			i2 = Microsoft.VisualBasic.Strings.InStr(i + 1, Expr, "~", Microsoft.VisualBasic.CompareMethod.Binary);
			if (i2 > 0)
			{
				Rect1 = Microsoft.VisualBasic.Strings.Mid(Expr, i + 1, i2 - i - 1);
				oldText = Microsoft.VisualBasic.Strings.Mid(Expr, 1, i - 1);
				lTail = Microsoft.VisualBasic.Strings.Mid(Expr, i2 + 1);
				i2 = mReport.CalcTextWidth(mFontId, oldText + Rect1, RedLine);
				i = i2 - mReport.CalcTextWidth(mFontId, oldText, 0);
				Expr = Rect1;
				p = mReport.CalcTextWidth(mFontId, " ", 0);
				i = (int)(0.9d + i / (double)p);
				mText = oldText + Microsoft.VisualBasic.Strings.Space(i) + lTail;

				// For centred text the cell width is chosen so that the insert's right edge
				// matches its position in the centred line; if the full line is too wide, the
				// insert is printed in brackets inside the line and this pass prints a space.
				if ((AlignPDF & 0x40) != 0)
				{
					i = mReport.CalcTextWidth(mFontId, mText, RedLine);

					if (i > Width)
					{
						mText = oldText + "[" + Rect1 + "]" + lTail;
						Expr = " ";
					}
					else
					{
						Width = ((Width - i) / 2 + i2);
					}
					oldText = mText;
				}
				else if (i2 <= Width)
				{
					Width = MarginLeft + MarginRight + i2;
					oldText = mText;
				}
				else
				{
					//Вставка не помещается по ширине: продолжение выводится следующим проходом
					lWrapped = true;
				}

				c.FontId = "7";
				mFontId = 7;
				if (!lWrapped)
				{
					MarginTop = 0;
					// Vertical centring and bottom alignment of the insert are approximated
					// through the top margin. For example, Height 40 gives 11 for centred and 19
					// for bottom, with floors of 1 and 2.
					if ((AlignPDF & 0x20) != 0)
					{
						MarginTop = Height / 2 - 9;
						if (MarginTop < 1)
						{
							MarginTop = 1;
						}
					}
					if ((AlignPDF & 0x04) != 0)
					{
						MarginTop = Height - 21;
						if (MarginTop < 2)
						{
							MarginTop = 2;
						}
					}
				}
				AlignPDF = 0x10;
			}
			else if (Microsoft.VisualBasic.Strings.Right(Expr, 1) == ")")
			{
				//Текст в скобках выводится отдельным проходом
				i = Microsoft.VisualBasic.Strings.InStr(1, Expr, Microsoft.VisualBasic.Strings.Chr(10).ToString() + "( ", Microsoft.VisualBasic.CompareMethod.Binary);
				if (i > 0)
				{
					Expr = Microsoft.VisualBasic.Strings.Left(Expr, i - 1) + Microsoft.VisualBasic.Strings.Mid(Expr, i + 1);
				}
				i = Microsoft.VisualBasic.Strings.InStr(1, Expr, "( ", Microsoft.VisualBasic.CompareMethod.Binary);
				if ((i > 0) && (Microsoft.VisualBasic.Strings.Right(Expr, 3) != "( )"))
				{
					if (Microsoft.VisualBasic.Strings.Right(Expr, 2) == " )")
					{
						oldText = Microsoft.VisualBasic.Strings.Mid(Expr, i + 2);
						oldText = Microsoft.VisualBasic.Strings.Left(oldText, oldText.Length - 2);
					}
					else
					{
						oldText = "(" + Microsoft.VisualBasic.Strings.Mid(Expr, i + 2);
					}

					Expr = Microsoft.VisualBasic.Strings.Left(Expr, i - 1);
					Height = mReport.CalcParagraphHeight(Width - MarginLeft - MarginRight, mFontId, Expr, RedLine);

					oldText = oldText + Microsoft.VisualBasic.Strings.Chr(1).ToString() + Height.ToString() + Microsoft.VisualBasic.Strings.Chr(2).ToString();

					Frame7 = FramePDF;
					if ((FramePDF & 0x1) == 0x1)
					{
						Frame7 = FramePDF ^ 0x1;
					}

					if ((FramePDF & 0x10) == 0x10)
					{
						FramePDF = FramePDF ^ 0x10;
					}
				}
			}

			// For fonts rotated by 900 or 2700, the measured width and height are swapped wherever
			// Rect left them to be measured.
			if ((mFontOrientation == 900) || (mFontOrientation == 2700))
			{
				i = Width;
				i2 = Height;
				if ((Rect4 == "") || ((Rect4 == "H") && (BandAllocateH == 0)))
				{
					Height = i;
				}
				if ((Rect3 == "") || ((Rect3 == "W") && (BandAllocateW == 0)))
				{
					Width = i2;
				}
			}

			ac = 0;
			mAttr = c.FillStyle;
			if (mAttr != "")
			{
				ac = Convert.ToInt32(mAttr);
			}

			// Перенос строки в рамках
			LenText = 1;
			mCaretReturn = 0;

			// Each pass emits one line. The loop repeats for "_N" multi-line items and for "_"
			// wrapping while text remains in peren.
			while (true)
			{
				if (c.Printable != "0")
				{
					mAttr = c.InFrames;
					if (mAttr != "")
					{
						// InFrames "0" with empty or "---" text marks the next item without
						// InFrames for suppression; otherwise it stores "0" in peren.
						if (mAttr == "0")
						{
							if (Expr == "---" || Expr == "")
							{
								peren = "Ё";
								c.Printable = "0";
								return;
							}
							peren = mAttr;
						}

						if (mAttr == "*")
						{
							peren = " ";
							c.Printable = "0";
							return;
						}

						if (Expr != "")
						{
							mLine = Microsoft.VisualBasic.Strings.Replace(Microsoft.VisualBasic.Strings.Trim(Expr), "-", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
							// Text that is x or X, in Latin or Cyrillic, once dashes are removed
							// marks the cell as not printed and clears its frame.
							if (mLine == "x" || mLine == "х" || mLine == "X" || mLine == "Х")
							{
								//Ячейка помечена как непечатаемая
								FramePDF = 0;
								c.Printable = "0";
							}
							else if (mAttr == "+")
							{
								// "+" items collect their text into peren, joined by "; ", without
								// printing. An item whose text is "+" prints the collected text
								// and then continues as a "-" cut.
								if (Expr == "+")
								{
									Expr = peren;
									peren = " ";
								}
								else
								{
									//Накопление текста для последующего вывода
									if (peren == " ")
									{
										peren = Expr;
									}
									else
									{
										peren = peren + "; " + Expr;
									}
									return;
								}

								mAttr = "-";
							}
						}

						if (c.Printable != "0")
						{
							// "_N" allows N lines from this one item; the remaining lines are
							// produced by further passes of the outer loop.
							if (Microsoft.VisualBasic.Strings.Left(mAttr, 1) == "_" && mAttr.Length > 1)
							{
								LenText = Convert.ToInt32(Microsoft.VisualBasic.Strings.Mid(mAttr, 2));
								mAttr = "_";
							}

							if ((mAttr == "-") || (mAttr == "=") || (mAttr == "_"))
							{
								//Разрезание строк
								if (peren != " ")
								{
									Expr = peren;
								}
								if (Expr == "")
								{
									Expr = " ";
								}
								peren = " ";

								i = mReport.CalcTextWidth(mFontId, Expr, 0);
								// The text is cut only when it is wider than 24/25 of the inner
								// width. For example, inner width 250 allows 240.
								if (i * 25 > (Width - MarginLeft - MarginRight) * 24)
								{
									i2 = Expr.Length;
									//Средняя ширина символа
									double mTag = i / i2;
									i = (int)((Width - MarginLeft - MarginRight) / mTag);

									//Копирование
									mLine = Microsoft.VisualBasic.Strings.Left(Expr, i);
									peren = Microsoft.VisualBasic.Strings.Mid(Expr, i + 1);

									//Разрыв по пробелу
									if ((mLine != " ") && (Microsoft.VisualBasic.Strings.Right(mLine, 1) == " "))
									{
										mLine = mLine.Trim();
									}
									else if ((peren != " ") && (Microsoft.VisualBasic.Strings.Left(peren, 1) == " "))
									{
										peren = Microsoft.VisualBasic.Strings.Trim(peren);
									}
									else
									{
										//Перенос последнего неполного слова
										i = Microsoft.VisualBasic.Strings.InStrRev(mLine, " ", -1, Microsoft.VisualBasic.CompareMethod.Binary);
										if (i > 0)
										{
											peren = Microsoft.VisualBasic.Strings.Mid(mLine, i + 1) + peren;
											mLine = Microsoft.VisualBasic.Strings.Left(mLine, i - 1);
										}
									}

									// Drops trailing words back into peren until the line fits
									// 24/25 of the width minus the red line. A line with no space
									// gives back single characters and keeps at least one.
									while (true)
									{
										//Строка должна занимать не более 24/25 доступной ширины
										i = mReport.CalcTextWidth(mFontId, mLine, 0);
										if (i * 25 <= (Width - MarginLeft - MarginRight - RedLine) * 24)
										{
											break;
										}

										i = Microsoft.VisualBasic.Strings.InStrRev(mLine, " ", -1, Microsoft.VisualBasic.CompareMethod.Binary);
										if (i == 0)
										{
											if (mLine.Length <= 1)
											{
												break;
											}
											peren = Microsoft.VisualBasic.Strings.Right(mLine, 1) + peren;
											mLine = Microsoft.VisualBasic.Strings.Left(mLine, mLine.Length - 1);
											continue;
										}
										peren = " " + peren;
										peren = Microsoft.VisualBasic.Strings.Mid(mLine, i + 1) + peren;
										if (i == 0)
										{
											mLine = " ";
										}
										else
										{
											mLine = Microsoft.VisualBasic.Strings.Left(mLine, i - 1);
										}
									}

									//Остаток строки не выводится
									if ((mAttr == "=") || (mCaretReturn > (LenText - 1)))
									{
										peren = " ";
									}

									Expr = mLine;
								}

								if (LenText > 1)
									mCaretReturn++;
							}
							else
							{
								//Посимвольный вывод в клетки: числовой параметр задает количество клеток
								mLineMaxLen = (Microsoft.VisualBasic.Strings.Left(mAttr, 1) == "?" ? Expr.Length : Convert.ToInt32(RENBERIO.SysLib.Lib2._Lib2.RemRight(mAttr, "-")));
								if (mLineMaxLen <= 255)
								{
									if (mLineMaxLen < 0)
									{
										lInBoxes = mLineMaxLen;
										lCountBoxes = -mLineMaxLen;
									}
									else
									{
										lCountBoxes = mLineMaxLen;
										lInBoxes = mLineMaxLen;
									}
								}
							}
						}
					}
					else
					{
						// Skips an item without InFrames when the previous "0" item had empty
						// text.
						if (peren == "Ё")
						{
							//фильтр пустого атрибута
							c.Printable = "0";
							return;
						}
					}

					if (c.Printable != "0")
					{
						if (lFlagCountPages)
						{
							//Резерв элементов под количество страниц
							int t = Band.Items.Length;
							if (lCountBoxes > 0)
							{
								mLineMaxLen = Math.Max(lCountBoxes, 10);
							}
							else
							{
								mLineMaxLen = 0;
							}
							Array.Resize(ref Band.Items, t + 1 + mLineMaxLen);

							Band.ItemCountPage.IndexItem = t;
							Band.ItemCountPage.InBoxes = lInBoxes;

							Band.Items[t] = OtherShared.Printable(Left + BandAllocateLeft, Top + BandAllocateTop, Width, Height, Expr, AlignPDF, mFontId, FramePDF, MarginLeft, MarginTop, MarginRight, MarginBottom, RedLine, ac, AttrBitmap, bitmap);
						}
						else if (lCountBoxes > 0)
						{
							if (Expr.Length < lCountBoxes)
							{
								Expr = RENBERIO.SysLib.Lib2._Lib2.PadR(Expr, lCountBoxes, " ");
							}

							// Splits the width into one cell per character; for example, Left 0,
							// Width 101 and four boxes give edges at 25, 50, 75 and 100. At 1800
							// the characters are taken in reverse order.
							if ((mFontOrientation == 0) || (mFontOrientation == 1800))
							{
								Left_1 = Left;
								Left_2 = Left;
								i = Expr.Length;
								string lChar12 = Microsoft.VisualBasic.Strings.Mid(Expr, 1, 1);
								mLineMaxLen = i;
								ttE = 0;
								// A leading Chr(12) or Chr(14) turns the first and last positions
								// into 16-wide edge cells with their own alignment flags, and the
								// inner characters share the width less twice 8.
								if ((lChar12 == Microsoft.VisualBasic.Strings.Chr(12).ToString()) || (lChar12 == Microsoft.VisualBasic.Strings.Chr(14).ToString()))
								{
									//Первый и последний символы выводятся как ограничители клеток
									if (lChar12 == Microsoft.VisualBasic.Strings.Chr(14).ToString())
									{
										Expr = " " + Microsoft.VisualBasic.Strings.Mid(Expr, 2);
									}
									else
									{
										Expr = "(" + Microsoft.VisualBasic.Strings.Mid(Expr, 2);
									}
									lChar12 = Microsoft.VisualBasic.Strings.Chr(14).ToString();
									mLineMaxLen = i - 2;
								}

								for (i2 = 1; i2 <= i; i2++)
								{
									if (mFontOrientation == 0)
									{
										lChars = Microsoft.VisualBasic.Strings.Mid(Expr, i2, 1);
									}
									else
									{
										lChars = Microsoft.VisualBasic.Strings.Mid(Expr, i - i2 + 1, 1);
									}

									Left_1 = Left_2;
									Left_2 = Left + ((Width - 1 - ttE - ttE) * i2) / mLineMaxLen;
									p = Band.Items.Length + 1;

									Array.Resize(ref Band.Items, p);

									if (((i2 == 1) || (i2 == i)) && (lChar12 == Microsoft.VisualBasic.Strings.Chr(14).ToString()))
									{
										if (i2 == 1)
										{
											ttE = 8;
											Left = Left + ttE - ((Width - 1 - ttE - ttE) / mLineMaxLen);
											Left_1 = Left_1 - ttE;
										}
										Left_2 = Left_1 + 16;

										Band.Items[p - 1] = OtherShared.Printable(Left_1 + BandAllocateLeft,
										 Top + BandAllocateTop,
										 Left_2 - Left_1 + 1,
										 Height, lChars, (uint)(((i2 == 1) ? 16 : 8) | 32), mFontId, 0, 0, 0, 0, 0, 0,
										 ac, "", bitmap);
										if (i2 != 1)
										{
											Left_2 = Left_2 - ttE;
										}
									}
									else
									{
										//Подчеркивание клетки
										if (mFrame == 2)
										{
											Band.Items[p - 1] = OtherShared.Printable(Left_1 + BandAllocateLeft, Top + BandAllocateTop + Height - 4, Left_2 - Left_1 + 1, 4, " ", AlignPDF, mFontId, 0x54, 0, 0, 0, 0, 0, ac, "", bitmap);
											p = p + 1;
											Array.Resize(ref Band.Items, p);
										}

										Band.Items[p - 1] = OtherShared.Printable(Left_1 + BandAllocateLeft, Top + BandAllocateTop, Left_2 - Left_1 + 1, Height, lChars, AlignPDF, mFontId, FramePDF, 0, 0, 0, 0, 0, ac, "", bitmap);
									}

									if (lInBoxes < 0)
									{
										Band.Items[p - 1].FillStyle = 2;
									}
								}
							}
							else
							{
								//Вертикальный вывод по клеткам
								Top_1 = Top;
								Top_2 = Top;
								i = Expr.Length;
								for (i2 = 1; i2 <= i; i2++)
								{
									if (mFontOrientation == 2700)
									{
										lChars = Microsoft.VisualBasic.Strings.Mid(Expr, i2, 1);
									}
									else
									{
										lChars = Microsoft.VisualBasic.Strings.Mid(Expr, i - i2 + 1, 1);
									}

									Top_1 = Top_2;
									Top_2 = Top + ((Height - 1) * i2) / (i);
									p = Band.Items.Length + 1;

									Array.Resize(ref Band.Items, p);

									Band.Items[p - 1] = OtherShared.Printable(Left + BandAllocateLeft, Top_1 + BandAllocateTop, Width, Top_2 - Top_1 + 1, lChars, AlignPDF, mFontId, FramePDF, 0, 0, 0, 0, 0, ac, "", bitmap);
								}
							}
						}
						else
						{
							p = Band.Items.Length + 1;
							Array.Resize(ref Band.Items, p);

							Band.Items[p - 1] = OtherShared.Printable(Left + BandAllocateLeft, Top + BandAllocateTop, Width, Height, Expr, AlignPDF, mFontId, FramePDF, MarginLeft, MarginTop, MarginRight, MarginBottom, RedLine, ac, AttrBitmap, bitmap);
						}
					}
				}

				//Следующая позиция
				BandNextY = Top + Height;
				BandAllocateH = Math.Max(BandAllocateH, BandNextY);
				BandNextX = Left + Width;
				BandAllocateW = Math.Max(BandAllocateW, BandNextX);

				//Переход на следующую строку или колонку полосы
				if (oldText == " ")
				{
					mAttr = Element.GetAttribute("Y");
					if (mAttr != "")
					{
						if (Microsoft.VisualBasic.Strings.Left(mAttr, 1) == "-")
						{
							BandAllocateTop = BandAllocateTop + Convert.ToInt32(mAttr);
							return;
						}

						BandAllocateTop = BandAllocateTop + BandAllocateH;
						BandNextY = 0;
						BandAllocateH = 0;
						BandAllocateLeft = 0;
						BandNextX = 0;
						BandAllocateW = 0;
					}
					else
					{
						mAttr = Element.GetAttribute("X");
						if (mAttr != "")
						{
							BandAllocateLeft = BandAllocateLeft + BandNextX;
							BandNextX = 0;
							BandAllocateW = 0;
						}
					}
				}

				// The red line indents only the first line of a multi-line item.
				RedLine = 0;
				if ((LenText > 1) && (mCaretReturn < LenText))
				{
					//Вывод следующей строки блока
					Expr = " ";
				}
				else
				{
					if (peren.Length <= 1)
					{
						break;
					}
					if (Element.GetAttribute("InFrames") != "_")
					{
						break;
					}
				}
			}
		}


		/// <summary>
		/// Resolves an attribute value. A leading "==" yields the literal text starting with "=". A
		/// leading "=" passes the formula without its "=" to EvalAttr and converts the result to a
		/// string, and the formula text itself is returned when no handler is attached. Other
		/// values are returned unchanged.
		/// </summary>
		private string GetAttr(string Name, string Value, ref XmlElement xmlNodeElement)
		{
			//Получение значения атрибута (с формулами)
			object Attr = Value;

			if (Value != "")
			{
				if (Microsoft.VisualBasic.Strings.Left(Value, 2) == "==")
				{
					//Двойной знак равенства: значение начинается со знака равенства
					Attr = Microsoft.VisualBasic.Strings.Mid(Value, 2);
				}
				else if (Microsoft.VisualBasic.Strings.Left(Value, 1) == "=")
				{
					//Значение задано формулой
					Attr = Microsoft.VisualBasic.Strings.Mid(Value, 2);

					if (EvalAttr != null)
					{
						EvalAttr(Name, ref Attr, xmlNodeElement);

						//Преобразование вычисленного значения к строке
						if (Attr != null)
						{
							Attr = Attr.ToString();
						}
					}
				}
			}

			return (string)Attr;
		}

		/// <summary>
		/// Loads the template and sets mFileName, mDocName and FileNameForExport. Any load
		/// exception leaves PrintTemplate null and returns false.
		/// </summary>
		private bool OpenPrintTemplate(string aFileName, string aDocName)
		{
			//Функция открытия шаблона

			bool fSuccessOpen = false;

			PrintTemplate = new XmlDocument();
			// With no resolver, external resources referenced by the template are not fetched
			// during Load.
			PrintTemplate.XmlResolver = null;
			try
			{
				PrintTemplate.Load(aFileName);
				fSuccessOpen = true;
			}
			catch (Exception)
			{
				PrintTemplate = null;
			}


			//Имя документа
			if (fSuccessOpen)
			{
				mFileName = aFileName;

				string tStr;

				// Only a null name is read from the root's Name or name attribute; an empty
				// string, the default of the Create methods, stays empty.
				if (aDocName == null)
				{
					XmlElement lElement = (XmlElement)PrintTemplate.ChildNodes[1];
					tStr = lElement.GetAttribute("Name");
					if (tStr != "")
					{
						mDocName = tStr;
					}
					else
					{
						tStr = lElement.GetAttribute("name");
						if (tStr != "")
						{
							mDocName = tStr;
						}
					}
				}
				else
				{
					mDocName = aDocName;
				}



				XmlElement tEle = (XmlElement)PrintTemplate.ChildNodes[1];
				tStr = tEle.GetAttribute("FileNameForExport");
				// Set only when the root has the attribute, so a value from an earlier template
				// remains otherwise.
				if (tStr != "")
				{
					FileNameForExport = tStr;
				}
			}
			return fSuccessOpen;
		}

		/// <summary>
		/// In silent mode only the latest message is kept; otherwise a message box is shown and
		/// IsLastError stays false.
		/// </summary>
		private void SilentError(string aMessage, string aProcedireName)
		{
			if (SilentLastError)
			{
				fIsLastError = true;
				fLastErrorText = aMessage;
			}
			else
			{
				MessageBox.Show(aMessage, cMessageBoxTitle + aProcedireName + "()", MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Создание рабочей модели отчета по печатному шаблону
		/// </summary>
		/// <returns>Сформированный отчет или null</returns>
		public Report CreateReportFromFile(string aFileName = "", string aDocName = "")
		{
			// Builds the report without showing it. Unlike PreView, it does not set DocName or
			// FileNameForExport, does not call Finish, and returns the report even when it has no
			// pages.
			Report mResult = null;

			// Ошибок еще нет
			fIsLastError = false;
			fLastErrorText = "";
			fParentCancel = false;

			if (aFileName != "")
			{
				if (OpenPrintTemplate(aFileName, aDocName) == false)
				{
					SilentError("Файл " + aFileName + " прочитать не удалось, вероятно, он некорректен.", "CreateReportFromFile");
					return mResult;
				}
			}
			else
			{
				mDocName = aDocName;
			}

			if (PrintTemplate != null)
			{
				//Отступы по умолчанию
				LeftMarginDef = 0;
				TopMarginDef = 0;
				RightMarginDef = 0;
				BottomMarginDef = 0;
				Array.Resize(ref StackBodys, 0);
				Array.Resize(ref StackAttributEx, 0);
				StackItemCountPage = new TItemCountPage[0];
				CachBands = null;
				CachBands = new System.Collections.ObjectModel.Collection<TBand>();
				CurPage = null;
				PageNo = 0;

				mReport = null;
				mReport = new RENBERIO.Report.Report();

				ObrabotkaDoc(PrintTemplate.ChildNodes[1]);


				if (OnEndProgress != null) OnEndProgress(mReport);

				mResult = mReport;

				Array.Resize(ref StackBodys, 0);
				Array.Resize(ref StackAttributEx, 0);
			}

			return mResult;
		}

		/// <summary>
		/// Builds and finishes the report, optionally swapping into the given folder, and returns
		/// this object rather than the report; callers read the report through GetReport.
		/// </summary>
		public object CreateReportToSwapFolder(string aFileName = "", string aDocName = "", string aPathFolderSwap = "")
		{
			object mResult = null;

			// Ошибок еще нет
			fIsLastError = false;
			fLastErrorText = "";
			fParentCancel = false;

			if (aFileName != "")
			{
				if (OpenPrintTemplate(aFileName, aDocName) == false)
				{
					SilentError("Файл " + aFileName + " прочитать не удалось, вероятно, он некорректен.", "CreateReportToSwapFolder");
					return mResult;
				}
			}
			else
			{
				mDocName = aDocName;
			}

			if (PrintTemplate != null)
			{
				//Отступы по умолчанию
				LeftMarginDef = 0;
				TopMarginDef = 0;
				RightMarginDef = 0;
				BottomMarginDef = 0;
				Array.Resize(ref StackBodys, 0);
				Array.Resize(ref StackAttributEx, 0);
				StackItemCountPage = new TItemCountPage[0];

				CachBands = null;
				CachBands = new System.Collections.ObjectModel.Collection<TBand>();
				CurPage = null;
				PageNo = 0;

				mReport = null;
				mReport = new RENBERIO.Report.Report();

				// Название документа отчета
				mReport.DocName = mDocName;
				mReport.FileNameForExport = FileNameForExport;

				//Произвести своппинг если путь задан
				if (string.IsNullOrEmpty(aPathFolderSwap) == false)
				{
					// Forced swapping is set up before the template is processed, and the
					// template's ProtectSwapping and AllowSwapping handling still runs afterwards
					// inside ObrabotkaDoc.
					mReport.ActivateSwappingForce(aPathFolderSwap);
				}

				ObrabotkaDoc(PrintTemplate.ChildNodes[1]);

				mReport.Finish();
				if (OnEndProgress != null)
				{
					OnEndProgress(mReport);
				}

				mResult = this;

				Array.Resize(ref StackBodys, 0);
				Array.Resize(ref StackAttributEx, 0);
				Array.Resize(ref StackItemCountPage, 0);
			}

			return mResult;
		}

		/// <summary>
		/// Distinguishes a missing attribute (null) from an empty one (""), which GetAttribute
		/// alone does not.
		/// </summary>
		private string GetAttributeWithNull(XmlElement aElement, string aAttributeName)
		{
			string lResult = null;
			if (aElement.HasAttribute(aAttributeName))
			{
				lResult = aElement.GetAttribute(aAttributeName);
			}
			return lResult;
		}

	}
}
