/*
 * WebBrowser control that shows HTML text, XML files loaded by navigation, or image files wrapped
 * in generated HTML. The last HTML written is kept in fHtmlText, and the right-click menu saves,
 * opens, copies or prints it. One MouseDown handler is removed before each new document is opened
 * and attached again after content is loaded. Zoom commands go through the IWebBrowser2 captured
 * in AttachInterfaces, and the text size is reset after displayed HTML finishes loading. Ctrl+P is
 * not handled by the control.
 */
#region Imports 

using System;
using System.Drawing.Printing;

using DevExpress.Utils.Menu;
using DevExpress.LookAndFeel;

using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;

#endregion

namespace DrasaVex.Client.Main.Common.Controls
{
	/// <summary>
	/// Specialized XtrWebBrowser for viewing XML file by Hierarchy style
	/// </summary>
	public class XWebBrowser : System.Windows.Forms.WebBrowser
	{
		const int MIN_TEXT_SIZE = 0;
		const int MAX_TEXT_SIZE = 4;
		/// <summary>
		/// Passed to ChangeTextSize after DisplayHtml content completes; it lies midway between
		/// MIN_TEXT_SIZE and MAX_TEXT_SIZE.
		/// </summary>
		const int DEFAULT_TEXT_SIZE = 2;
		#region Component Designer generated code
		private System.ComponentModel.IContainer fComponents;

		void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// XWebBrowser
			// 
			this.Name = "XWebBrowser";
			this.Size = new System.Drawing.Size(725, 515);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Usable only between AttachInterfaces and DetachInterfaces; both zoom methods call
		/// through it.
		/// </summary>
		SHDocVw.IWebBrowser2 fAxIWebBrowser2;
		/// <summary>
		/// Set by DisplayHtml and cleared by OnDocumentCompleted, so each HTML display triggers one
		/// resize.
		/// </summary>
		bool fRezoomNeed;
		/// <summary>
		/// Source for the context menu actions; DisplayXmlFile sets it to null, so those actions
		/// then receive null.
		/// </summary>
		string fHtmlText;
		bool fIsDocumentEventsSubscribed;
		/// <summary>
		/// Kept so that the same delegate can be removed from the document later.
		/// </summary>
		System.Windows.Forms.HtmlElementEventHandler fOnMouseDown;

		public XWebBrowser()
		{
			fRezoomNeed = false;
			this.InitializeComponent();
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				if(fComponents != null)
				{
					fComponents.Dispose();
				}

				// Removes the handler from the current document so the document holds no reference
				// to this control after disposal.
				if (this.Document != null && fIsDocumentEventsSubscribed)
				{
					if (fOnMouseDown != null )
					{
						this.Document.MouseDown -= fOnMouseDown;
						fOnMouseDown = null;
					}	
					fIsDocumentEventsSubscribed = false;
				}
			}

			base.Dispose(aDisposing);
		}

		protected override void AttachInterfaces(object aNativeActiveXObject)
		{
			base.AttachInterfaces(aNativeActiveXObject);

			/// <seealso cref="http://msdn.microsoft.com/en-us/library/aa752048.aspx"/>
			fAxIWebBrowser2 = (SHDocVw.IWebBrowser2)aNativeActiveXObject;
		}

		protected override void DetachInterfaces()
		{
			// Cleared before the base detach so the zoom methods stop reaching a released ActiveX
			// object.
			fAxIWebBrowser2 = null;
			base.DetachInterfaces();
		}

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			// Returning false without calling the base leaves this key combination unhandled as a
			// browser command, so printing is reached only through OnPrint.
			if (keyData == (System.Windows.Forms.Keys.P |System.Windows.Forms.Keys.Control))
			{
				// Ctrl+P allowed only by direct print command
				return false;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#region IOleCommandTarget interface marshaling

		// Define an interface with the same methods, but marked with our 
		// [ComImport] attribute.
		[System.Runtime.InteropServices.ComImport(),
		System.Runtime.InteropServices.Guid("B722BCCB-4E68-101B-A2BC-00AA00404770"),
		System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
		public interface IOleCommandTarget
		{
			/// <summary>
			/// Takes the vtable slot of the interface's first method after IUnknown, so Exec maps
			/// to the second slot.
			/// </summary>
			void NotDefinedHere(); // must define SOMETHING..

			/// <summary>
			/// PreserveSig returns the HRESULT as an int instead of turning failures into
			/// exceptions.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
			int Exec(
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] 
			Guid pguidCmdGroup,
				int nCmdID,
				int nCmdexecopt,
			object pvaIn,
				[System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]
			object pvaOut);
		};

		#endregion IOleCommandTarget interface marshaling


		#region ChangeTextSize stuff

		/// <summary>
		/// Sends the zoom command with textSize as input and without prompting; the catch rethrows
		/// unchanged.
		/// </summary>
		public void ChangeTextSize(int textSize)
		{
			try
			{
				object lParam = textSize;
				object lOut = IntPtr.Zero;
				fAxIWebBrowser2.ExecWB(
					SHDocVw.OLECMDID.OLECMDID_ZOOM,
					SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER,
					ref lParam,
					ref lOut);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Same pattern as ChangeTextSize, but sends the optical zoom command with aFactor.
		/// </summary>
		public void ZoomOptical(int aFactor)
		{
			object lParam = aFactor;
			try
			{
				object lOut = IntPtr.Zero;
				fAxIWebBrowser2.ExecWB(
					SHDocVw.OLECMDID.OLECMDID_OPTICAL_ZOOM,
					SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER,
					ref lParam,
					ref lOut);
			}
			catch (Exception)
			{
				throw;
			}
		}

		protected override void OnDocumentCompleted(System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			if (fRezoomNeed)
			{
				// Re-zoom to 100% !
				fRezoomNeed = false;
				ChangeTextSize(DEFAULT_TEXT_SIZE);
			}

			base.OnDocumentCompleted(e);
		}

		#endregion ChangeTextSize stuff

		/// <summary>
		/// Order matters: OpenNewDocument drops the old handler before the document is replaced,
		/// and subscription follows the write so the handler sits on the new document.
		/// </summary>
		public void DisplayHtml(string aHtmlText)
		{
			// 1ch Set RezoomNeed flag .. It will be rezoomed 
			// after full document rendering at the OnDocumentCompleted
			fRezoomNeed = true;

			// 2ch Open new document for the htmlText
			OpenNewDocument(true);

			// 3ch Write htmlText to document (a host without a browser engine, e.g. Mono, makes none: the text stays for the menu actions)
			this.Document?.Write(aHtmlText);

			// 4ch Subscribe to document events 
			SubscribeToDocumentEvents();

			// 5ch Refresh window
			this.Refresh();

			// 6ch fileName = htmlText;
			this.fHtmlText = aHtmlText;

		}

		/// <summary>
		/// new Uri needs an absolute path or URI. Navigate loads asynchronously, so the
		/// subscription attaches to whichever Document exists at that moment.
		/// </summary>
		public void DisplayXmlFile(string aFileName)
		{
			// 1ch Set RezoomNeed flag .. DEACTIVATED!
			fRezoomNeed = false;

			// 2ch Create new document for accept Xml data
			OpenNewDocument(false);

			// 3ch Navigate to it and reset current Html
			Uri uri = new Uri(aFileName);
			this.Navigate(uri);

			// 4ch Subscribe to document events 
			SubscribeToDocumentEvents();

			fHtmlText = null;
		}

		
		/// <summary>
		/// Builds an HTML page that centers the image and scales it down to fit. The method returns
		/// without changes when AbsoluteUri cannot be obtained.
		/// </summary>
		public void DisplayImageFile(string aFileName)
		{
			Uri uri = new Uri(aFileName);
			string absoluteUri = null;
			try
			{
				absoluteUri = uri.AbsoluteUri;
			}
			catch (System.InvalidOperationException)
			{
				return;
			}

			if (absoluteUri == null)
			{
				return;
			}

			string htmlText =
				@"<html>
<head>
    <style>
        * {
            margin: 0;
            padding: 0;
        }
        .imgbox {
            display: grid;
            height: 100%;
        }
        .center-fit {
            max-width: 100%;
            max-height: 100vh;
            margin: auto;
        }
    </style>
</head>
<body>
<div class=""imgbox"">
    <img class=""center-fit"" src='" + absoluteUri + @"'>
</div>
</body>
</html>";
			// 1ch Create new document for accept Xml data
			OpenNewDocument(true);

			// 2ch Write file data
			this.Document.Write(htmlText);

			// 3ch Subscribe to document events 
			SubscribeToDocumentEvents();

			// 4ch Refresh window
			this.Refresh();

			this.fHtmlText = htmlText;
		}
		
		/// <summary>
		/// Only a right-button press opens the menu; other buttons pass through.
		/// </summary>
		void Document_MouseDown(object sender, System.Windows.Forms.HtmlElementEventArgs e)
		{
			if (e.MouseButtonsPressed == System.Windows.Forms.MouseButtons.Right)
			{
				RunContextMenu(e.MousePosition);
			}
		}

		/// <summary>
		/// A given position is shifted by the control's Location before the menu is shown on the
		/// Parent; null falls back to Cursor.Position.
		/// </summary>
		void RunContextMenu(System.Drawing.Point? aMousePos)
		{
			DevExpress.Utils.Menu.DXPopupMenu popupMenu = new DevExpress.Utils.Menu.DXPopupMenu();
			popupMenu.MenuViewType = DevExpress.Utils.Menu.MenuViewType.Menu;
			popupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Сохранить текст в файл...", this.OnExportToFile));
			popupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Открыть в браузере", this.OnOpenInBrowser));
			popupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Скопировать в буфер обмена", this.OnCopyToClipboard));
			popupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Печать...", this.OnPrint) { BeginGroup = true });

			DevExpress.LookAndFeel.UserLookAndFeel userLookAndFeel = DevExpress.LookAndFeel.UserLookAndFeel.Default;
			System.Drawing.Point mp;
			if (!aMousePos.HasValue)
			{
				mp = System.Windows.Forms.Cursor.Position;
			}
			else
			{
				mp = aMousePos.Value;
				mp.Offset(this.Location);
			}

			((DevExpress.Utils.Menu.IDXDropDownControl)popupMenu).Show(new DevExpress.Utils.Menu.SkinMenuManager(userLookAndFeel), this.Parent, mp);
		}

		/// <summary>
		/// An empty name means the dialog was cancelled, so nothing is saved.
		/// </summary>
		void OnExportToFile(object sender, System.EventArgs e)
		{
			string fileName =
				OiDialogs.AskFileNameForSaving("Укажите имя файла",
				"Файлы HTML|*.html;*.htm|Все файлы|*", "", "ExportLogs", this, null);
			if (Stuff.IsNullOrEmpty(fileName))
			{
				return;
			}
			HtmlUtils.SaveToFile(this.fHtmlText, fileName, true);
		}

		void OnOpenInBrowser(object sender, System.EventArgs e)
		{
			HtmlUtils.OpenInBrowser(this.fHtmlText, true);
		}

		void OnCopyToClipboard(object sender, System.EventArgs e)
		{
			HtmlUtils.CopyToClipboard(this.fHtmlText, "");
		}

		void OnPrint(object sender, System.EventArgs e)
		{
			// Focus returns to the control after the print dialog closes.
			this.ShowPrintDialog();
			this.Focus();
		}

		/// <summary>
		/// With aForceIfNull true, setting DocumentText lets a document exist when none does;
		/// OpenNew(true) then replaces its contents. Unsubscribing comes first because the handler
		/// belongs to the document being replaced.
		/// </summary>
		void OpenNewDocument(bool aForceIfNull)
		{
			// Provide that document in webBrowser will be enabled for displaying data
			UnsubscribeFromDocumentEvents();
			if (this.Document == null)
			{
				if (aForceIfNull)
				{
					this.DocumentText = "0";
				}
			}
			if (this.Document != null)
			{
				this.Document.OpenNew(true);
			}
		}
		void SubscribeToDocumentEvents()
		{
			// The flag stops double subscription; any stored delegate is removed before a fresh
			// one is attached.
			if (this.Document != null && !fIsDocumentEventsSubscribed)
			{
				if (fOnMouseDown != null)
				{
					this.Document.MouseDown -= fOnMouseDown;
					fOnMouseDown = null;
				}
				fOnMouseDown = new System.Windows.Forms.HtmlElementEventHandler(Document_MouseDown);
				this.Document.MouseDown += fOnMouseDown;
				fIsDocumentEventsSubscribed = true;
			}
		}
		void UnsubscribeFromDocumentEvents()
		{
			if (this.Document != null && fIsDocumentEventsSubscribed)
			{
				if (fOnMouseDown != null)
				{
					this.Document.MouseDown -= fOnMouseDown;
					fOnMouseDown = null;
				}
				
				fIsDocumentEventsSubscribed = false;
			}
		}

		/// <summary>
		/// Reaches the document object of the ActiveX instance through dynamic binding, and sends
		/// one command from a fixed command group through IOleCommandTarget.Exec. The HRESULT it
		/// returns is ignored, and nothing happens when the document does not expose that
		/// interface.
		/// </summary>
		public void RunSearch()
		{
			object activeXInstance = this.ActiveXInstance;
			IOleCommandTarget cmdTarget = ((dynamic)activeXInstance).Document as IOleCommandTarget;

			if (cmdTarget != null)
			{
				uint modifyState = 67;
				Guid cmdGuid = new Guid("DE4BA900-59CA-11CF-9592-444553540000");
				cmdTarget.Exec(cmdGuid, (int)modifyState, 0, null, null);
			}
		}
	}
}
