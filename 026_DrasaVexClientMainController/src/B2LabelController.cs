/*
 * Builds a DevExpress label for a B2Label model, applying caption, colours, border, optional icon
 * and hint image, alignment, font and width. It then registers a B2LabelBinding for the label in
 * the global container. Each call overwrites _model and returns a new control.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller
{
    public class B2LabelController
    {
        private B2Label _model;

        public LabelControl Execute(B2Label label)
        {
            _model = label;

            var result = new LabelControl
                {
                    Name = _model.Id,
                    Text = _model.IsVisible ? _model.Caption : "Хрень собачья",
                    Visible = _model.IsVisible
                };

            // Color.Empty means the model sets no colour, so the control keeps its default
            // background. The same holds for ForeColor below.
            if (_model.BColor != Color.Empty)
            {
                result.BackColor = _model.BColor;
            }

            if (_model.FColor != Color.Empty)
            {
                result.ForeColor = _model.FColor;
            }

            result.Appearance.Options.UseTextOptions = true;
            result.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            result.AutoSizeMode = LabelAutoSizeMode.Vertical; // Чтобы текст целиком отображался, изменяя размер контрола.

            result.Appearance.BorderColor = Color.Black;
            // A true ShowBorder gives a simple border in BorderColor (a label's Default has none)
            // and a false one gives NoBorder.
            result.BorderStyle = _model.ShowBorder
                                ? DevExpress.XtraEditors.Controls.BorderStyles.Simple
                                : DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            result.LineVisible = false;

            // The ImageList holds only the note image, which ImageIndex 0 below selects. Without
            // ShowIcon no list is created.
            if (label.ShowIcon)
            {
                result.Appearance.ImageList = new System.Windows.Forms.ImageList()
                {
                    ImageSize = new Size(16, 16),
                    Images = {Resources.note}
                };
            }
            
            result.Appearance.ImageIndex = 0;
            result.IndentBetweenImageAndText = 7;
            result.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;

            // Left maps to Near and Right to Far. Any other value, including Center, maps to
            // Center.
            result.Appearance.TextOptions.HAlignment = _model.Alignment == CellAlignmentEnum.Left
                                                                ? DevExpress.Utils.HorzAlignment.Near
                                                                : _model.Alignment == CellAlignmentEnum.Right
                                                                    ? DevExpress.Utils.HorzAlignment.Far
                                                                    : DevExpress.Utils.HorzAlignment.Center;

            result.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // The font changes only when size or style differ from the defaults. FontSize 0 with
            // Bold keeps the current family and size and makes it bold, while FontSize 12 uses the
            // current family at size 12 with the model style.
            if (_model.FontSize != 0 || _model.FontStyle != FontStyle.Regular)
            {
                result.Font = _model.FontSize != 0
                        ? new Font(result.Font.FontFamily, _model.FontSize, _model.FontStyle)
                        : new Font(result.Font, _model.FontStyle);
            }

            // Width is taken from the model as is. AutoSizeMode Vertical set above lets only the
            // height follow the text.
            result.Width = _model.Width;

            // A hint adds a help image in the top-right corner through Appearance.Image.
            // ImageAlignToText becomes None, so the image is placed by ImageAlign rather than
            // beside the text.
            if (!String.IsNullOrEmpty(_model.Hint))
            {
                result.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.None;
                result.Appearance.Options.UseImage = true;
                result.Appearance.Options.UseImageAlign = true;
                result.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopRight;
                result.Appearance.Image = Resources.CellHelp_16x16;
            }

            // Модель
            var binding = new B2LabelBinding(_model, result)
            {
                B2ControlType = _model.Type,
                UiControlType = result.GetType().ToString(),
                ReportId      = _model.ReportId,
                ReportPartId  = _model.ReportPartId
            };
            // Report ids are passed to this binding as properties rather than as constructor
            // arguments.
            B2BindingContainer.Instance.Register(binding);

            return result;
        }
    }
}
