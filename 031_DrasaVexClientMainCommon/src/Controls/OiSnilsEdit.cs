/*
 * Masked text editor for a number in the form 000-000-000 00. Every value set or read passes
 * through two static normalizers, which turn a dash at index 11 into a space. On output they also
 * cut the text at the first placeholder character and return an empty result as null. BeginInit
 * and EndInit hold back RefreshContent until initialization ends.
 */
#region Imports

using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DrasaVex.CoreLib;

#endregion

namespace DrasaVex.Client.Main.Common.Controls
{
	/// <summary>
	/// Enhanced TextEdit control with standard mask for SNILS input.
	/// </summary>
	[ToolboxItem(true)] public class OiSnilsEdit : TextEdit, ISupportInitialize
	{
		/// <summary>
		/// Fills mask positions the user has not typed yet; NormalizeOutputValue cuts the text at
		/// the first one.
		/// </summary>
		const char cPlaceHolder = '\u02FD';

		public OiSnilsEdit()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		void InitializeComponent()
		{
			this.SuspendLayout();

			this.Name = "OiSnilsEdit";
			this.Size = new System.Drawing.Size(135, 20);

			this.CausesValidation = false;
			this.Properties.Mask.MaskType = MaskType.Simple;
			this.Properties.Mask.EditMask = "000-000-000 00";
			this.Properties.Mask.PlaceHolder = OiSnilsEdit.cPlaceHolder;

			this.ResumeLayout(false);
		}

		#endregion

		#region ISupportInitialize Members

		bool fInitializing;
		bool fRefreshNeed;

		public void BeginInit()
		{
			fInitializing = true;
		}

		public void EndInit()
		{
			fInitializing = false;
			if (fRefreshNeed)
			{
				RefreshContent();
			}
		}

		void RefreshContent()
		{
			if (fInitializing)
			{
				fRefreshNeed = true;
			}
			else
			{
				IntRefreshContent();
			}
		}

		void IntRefreshContent()
		{
			fRefreshNeed = false;
		}

		#endregion

		#region EditValue/Text - Value Convertions

		public override object EditValue
		{
			get
			{
				return NormalizeOutputValue(base.EditValue as string);
			}
			set
			{
				base.EditValue = NormalizeInputValue(value as string);
			}
		}

		public override string Text
		{
			get
			{
				return NormalizeOutputValue(base.Text);
			}
			set
			{
				// Writes to base.EditValue, so text set here goes through the same input
				// normalization as EditValue.
				base.EditValue = NormalizeInputValue(value);
			}
		}

		static string NormalizeInputValue(string aValue)
		{
			// convert long SNILS-14 number into standard soft mask

			if (Stuff.IsNullOrEmpty(aValue))
				return aValue;

			// Example: 123-456-789-01 has its dash at index 11 and becomes 123-456-789 01, which
			// matches the mask.
			if (aValue.Length>=12 && aValue[11]=='-')
			{
				aValue = Stuff.Left(aValue, 11) + " " + Stuff.XSubstring(aValue,12);
			}
			
			return aValue;
		}

		static string NormalizeOutputValue(string aValue)
		{
			// convert long SNILS-14 number into standard soft mask

			if (Stuff.IsNullOrEmpty(aValue))
			{
				return null;
			}

			if (aValue.Length >= 12 && aValue[11] == '-')
			{
				aValue = Stuff.Left(aValue, 11) + " " + Stuff.XSubstring(aValue, 12);
			}

			// With five digits typed, the text is 123-45 followed by placeholders and is cut to
			// 123-45; text that is all placeholders becomes empty here and then null.
			int i = aValue.IndexOf(cPlaceHolder);
			if (i >= 0)
			{
				aValue = Stuff.Left(aValue, i);
			}

			if (Stuff.IsNullOrEmpty(aValue))
			{
				aValue = null;	// if all mask is empty point it as null value
			}

			return aValue;
		}

		#endregion
	}
}
