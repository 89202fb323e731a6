// Stand-in for DevExpress WinForms (not served): check, radio, picture and progress editors over WinForms controls, written from the callers.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// Check, radio, picture, progress and zoom editors each host one WinForms control.
	/// UpdateDisplay copies EditValue into that control, and clicks or slider moves write it back.
	/// OnPropertiesChanged applies the repository item's settings. CheckEdit maps EditValue to a
	/// check state through its item, and RadioGroup maps it to an item index.
	/// </summary>
	public enum RadioGroupItemsLayout { Default, Column, Columns, Flow }
	public enum RadioItemHorzAlignment { Near, Center, Far }

	/// <summary>A check box (or, with CheckStyle Radio, a radio button exclusive within its RadioGroupIndex).</summary>
	public class CheckEdit : BaseEdit
	{
		readonly CheckBox box = new CheckBox { AutoCheck = false, AutoEllipsis = true };

		public CheckEdit()
		{
			Host(box);
			box.Click += (s, e) => Toggle();
			Size = new Size(75, 19);
			base.EditValue = false;
		}

		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();
		public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

		void Toggle()
		{
			if (ReadOnly) return;
			if (IsRadio) { if (!Checked) Checked = true; return; }
			if (Properties.AllowGrayed)
				CheckState = CheckState == CheckState.Unchecked ? CheckState.Checked : CheckState == CheckState.Checked ? CheckState.Indeterminate : CheckState.Unchecked;
			else Checked = !Checked;
			IsModified = true;
		}

		bool IsRadio => (Properties.CheckStyle & CheckStyles.Radio) != 0;

		public bool Checked
		{
			get => CheckState == CheckState.Checked;
			set => EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked;
		}

		public CheckState CheckState
		{
			get => Properties.CheckStateOf(EditValue);
			set => EditValue = value == CheckState.Checked ? Properties.ValueChecked : value == CheckState.Unchecked ? Properties.ValueUnchecked : Properties.ValueGrayed;
		}

		public event EventHandler CheckedChanged, CheckStateChanged;

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			if (IsRadio && Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
				foreach (Control c in Parent.Controls)
					if (c != this && c is CheckEdit o && o.Properties.RadioGroupIndex == Properties.RadioGroupIndex && o.Checked) o.Checked = false;
			CheckedChanged?.Invoke(this, EventArgs.Empty);
			CheckStateChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseCheckedChanged(this);
		}

		protected override void UpdateDisplay() { box.CheckState = CheckState; }

		protected override void OnPropertiesChanged(object sender, EventArgs e)
		{
			base.OnPropertiesChanged(sender, e);
			if (!(base.Properties is RepositoryItemCheckEdit p)) return;
			box.Text = p.Caption;
			box.Appearance = Appearance.Normal;
			if (p.AutoWidth) Width = box.GetPreferredSize(Size.Empty).Width + 4;
			box.CheckAlign = p.GlyphAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : p.GlyphAlignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
		}

		public override string Text { get => Properties.Caption; set { Properties.Caption = value; box.Text = value; } }
		protected override void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); }
	}

	/// <summary>Radio buttons for Properties.Items; EditValue is the chosen item's Value.</summary>
	public class RadioGroup : BaseEdit
	{
		readonly FlowLayoutPanel panel = new FlowLayoutPanel { AutoScroll = false, WrapContents = true };
		int selectedIndex = -1;

		public RadioGroup()
		{
			Host(panel);
			Properties.Items.Changed += (s, e) => Build();
			Size = new Size(100, 96);
		}

		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemRadioGroup();
		public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

		void Build()
		{
			if (panel == null) return;
			panel.Controls.Clear();
			var items = Properties.Items;
			bool column = Properties.ItemsLayout == RadioGroupItemsLayout.Column || (Properties.ItemsLayout != RadioGroupItemsLayout.Flow && Properties.Columns == 0 && Height > 30 * Math.Max(1, items.Count) / 2);
			panel.FlowDirection = column ? FlowDirection.TopDown : FlowDirection.LeftToRight;
			for (int i = 0; i < items.Count; i++)
			{
				int idx = i;
				var rb = new RadioButton { Text = items[i].Description, Enabled = items[i].Enabled, AutoSize = true, AutoCheck = false, Checked = i == selectedIndex, Margin = new Padding(3, 2, 6, 2) };
				rb.Click += (s, e) => { if (!ReadOnly) SelectedIndex = idx; };
				panel.Controls.Add(rb);
			}
		}

		protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); }
		protected override void OnPropertiesChanged(object sender, EventArgs e) { base.OnPropertiesChanged(sender, e); Build(); }

		public int SelectedIndex
		{
			get => selectedIndex;
			set { if (value < 0 || value >= Properties.Items.Count) EditValue = null; else EditValue = Properties.Items[value].Value; if (value >= 0 && value < Properties.Items.Count && selectedIndex != value) Sync(value); }
		}

		public event EventHandler SelectedIndexChanged;

		void Sync(int index)
		{
			if (index == selectedIndex) return;
			selectedIndex = index;
			for (int i = 0; i < panel.Controls.Count; i++) ((RadioButton)panel.Controls[i]).Checked = i == index;
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseSelectedIndexChanged(this);
		}

		protected override void OnEditValueChanged() { Sync(Properties.Items.GetItemIndexByValue(EditValue)); base.OnEditValueChanged(); }

		public int CalcMinHeight() => Math.Max(1, Properties.Items.Count) * 22;
	}

	public class PictureEdit : BaseEdit
	{
		readonly PictureBox box = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom };
		public PictureEdit() { Host(box); Size = new Size(100, 96); }
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPictureEdit();
		public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;

		public Image Image
		{
			get => box.Image;
			set => EditValue = Properties.PictureStoreMode == PictureStoreMode.ByteArray && value != null ? (object)ToBytes(value) : value;
		}

		static byte[] ToBytes(Image i) { using (var m = new MemoryStream()) { i.Save(m, System.Drawing.Imaging.ImageFormat.Png); return m.ToArray(); } }

		protected override void UpdateDisplay()
		{
			var v = EditValue;
			box.Image = v as Image ?? (v is byte[] b && b.Length > 0 ? Image.FromStream(new MemoryStream(b)) : null);
		}

		protected override void OnPropertiesChanged(object sender, EventArgs e)
		{
			base.OnPropertiesChanged(sender, e);
			if (base.Properties is RepositoryItemPictureEdit p)
				box.SizeMode = p.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : p.SizeMode == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.Zoom;
		}

		/// <summary>
		/// Does nothing in this stub, unlike DevExpress, where it starts playing an animated image
		/// shown in the editor.
		/// </summary>
		public void StartAnimation() { }
	}

	public class ProgressBarControl : BaseEdit
	{
		readonly ProgressBar bar = new ProgressBar();
		public ProgressBarControl() { Host(bar); Size = new Size(100, 18); base.EditValue = 0; }
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemProgressBar();
		public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;

		public int Position
		{
			get { try { return Convert.ToInt32(EditValue ?? 0); } catch (FormatException) { return 0; } }
			set => EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value));
		}

		public void PerformStep() { Position += Properties.Step; }
		public void Increment(int value) { Position += value; }

		/// <summary>
		/// Draws only the bar. ShowTitle, PercentView, StartColor and EndColor are never read,
		/// unlike DevExpress, which can draw the position or percentage as text and colour the bar.
		/// </summary>
		protected override void UpdateDisplay()
		{
			bar.Minimum = Properties.Minimum; bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
			bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
		}

		protected override void OnPropertiesChanged(object sender, EventArgs e) { base.OnPropertiesChanged(sender, e); if (base.Properties is RepositoryItemProgressBar) UpdateDisplay(); }
		public event EventHandler PositionChanged;
		protected override void OnEditValueChanged() { base.OnEditValueChanged(); PositionChanged?.Invoke(this, EventArgs.Empty); }
	}

	/// <summary>A zoom slider: EditValue is the TrackBar's position within the item's Minimum..Maximum.</summary>
	public class ZoomTrackBarControl : BaseEdit
	{
		readonly TrackBar bar = new TrackBar { AutoSize = false, TickStyle = TickStyle.None };
		bool updating;
		public ZoomTrackBarControl() { Host(bar); Size = new Size(120, 20); bar.ValueChanged += (s, e) => { if (!updating) SetEditValue(bar.Value, true); }; }
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemZoomTrackBar();
		public new RepositoryItemZoomTrackBar Properties => (RepositoryItemZoomTrackBar)base.Properties;

		protected override void UpdateDisplay()
		{
			updating = true;
			try
			{
				bar.Minimum = Properties.Minimum; bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
				bar.SmallChange = Properties.SmallChange; bar.LargeChange = Properties.LargeChange;
				int v; try { v = Convert.ToInt32(EditValue ?? 0); } catch (FormatException) { v = 0; }
				bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, v));
			}
			finally { updating = false; }
		}

		protected override void OnPropertiesChanged(object sender, EventArgs e) { base.OnPropertiesChanged(sender, e); if (base.Properties is RepositoryItemZoomTrackBar) UpdateDisplay(); }
	}

	public class MarqueeProgressBarControl : BaseEdit
	{
		public MarqueeProgressBarControl() { Host(new ProgressBar { Style = ProgressBarStyle.Marquee }); }
	}
}
