using System.ComponentModel;
using System.Drawing;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DrasaVex.Client.Main.Common.Controls
{
  /// <summary>
  /// Свои группы контроллов, раздвинутые в ширину как следует.
  /// </summary>
  [ToolboxItem(true)]
  public class OiGroupControl : GroupControl
  {
    /// <summary>
    /// Создает экземпляр GroupBox. 
    /// </summary>
    public OiGroupControl()
      : base()
    {
      // Caption word wrap must be on, because the painter below measures the caption against the
      // group's inner width, which lets long captions span several lines.
      InitializeComponent();
    }

    private void InitializeComponent()
    {

      // Шрифт по умолчанию иногда не вмещается в кнопку, смотрится отвратно. 
      this.AppearanceCaption.Options.UseTextOptions = true;
      this.AppearanceCaption.TextOptions.WordWrap = WordWrap.Wrap;

    }

    /// <summary>Releases the unmanaged Win32 Handles specific to this instance.</summary>
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    #region IDE Support

    /// <summary>
    /// Return an instance of an Object used to draw a control's appearance and interaction.
    /// </summary>
    protected override ObjectPainter CreatePainter()
    {
      // The custom caption layout applies only to skinned styles; flat and other styles keep the
      // base painter.
      if (LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin)
        return new OiGroupObjectPainter(this, LookAndFeel.ActiveLookAndFeel);
      else
        return base.CreatePainter();
    }

    #endregion

    // Чтобы изменить ширину подписи
    private class OiGroupObjectPainter : SkinGroupObjectPainter
    {
      public OiGroupObjectPainter(IPanelControlOwner owner, ISkinProvider provider) :
        base(owner, provider) { }
      protected override Size CalcCaptionTextSize(GroupObjectInfoArgs aInfo)
      {
        int leftM, topM, rightM, bottomM;
        CalcContentMargins(aInfo, out leftM, out topM, out rightM, out bottomM);
        
        // Inner width after margins, e.g. 200 px bounds with 8 px left and right margins leaves
        // 184 px for the caption.
        int width = aInfo.Bounds.Width - leftM - rightM;
        int height = aInfo.Bounds.Height - topM - bottomM;

        // A vertical caption wraps against the inner height instead of the width.
        Size captionSize = aInfo.AppearanceCaption.CalcTextSize(aInfo.Cache, aInfo.AppearanceCaption.GetStringFormat(this.GetTextOptions()), aInfo.Caption,
          (IsVerticalCaption(aInfo)) ? height : width).ToSize();

        return captionSize;

      }
      protected override void CalcCaptionElementsNormal(GroupObjectInfoArgs aInfo, Rectangle aCaption)
      {
        int leftM, topM, rightM, bottomM;
        CalcContentMargins(aInfo, out leftM, out topM, out rightM, out bottomM);

        base.CalcCaptionElementsNormal(aInfo, aCaption);

        var textBounds = aInfo.TextBounds;

        // В B2NEXT (2!!!?) версии DevExpress-а, если текст влезает с запасом
        // по высоте, он "прибивается" к верху кнопки. Поэтому при текущей ширине
        // может возникать ситуация, что длинный текст вылезает низ кнопки на пару
        // пикселей. Будем тогда писать так, чтобы он был по центру кнопки.

        int topOffset = (aCaption.Height - (topM + aInfo.TextBounds.Height + bottomM)) /2;

        // Shifts the text by half of the spare caption height, e.g. caption 30, margins 4+4, text
        // 14 gives (30-22)/2 = 4 px; a taller text gives a negative offset.
        textBounds.Y += topOffset;


        // The size is recalculated after the base layout so that the wrapped multi-line size
        // replaces the one the base computed.
        textBounds.Size = CalcCaptionTextSize(aInfo);
        aInfo.TextBounds = textBounds;
      }
    }

  }

}
