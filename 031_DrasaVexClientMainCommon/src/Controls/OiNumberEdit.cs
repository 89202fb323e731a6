/*
 * A DevExpress text editor for numbers. It turns five display settings into one matching format
 * string, mask and alignment, and reads its raw EditValue back as a chosen CLR numeric type. Each
 * of XEditType, XFormatType, XAllowNull, XUseThousandsDelimiter and XAlignment stores its field
 * and calls RefreshContent, which resolves any Default choice through the Eff helpers and writes
 * the result into Properties. Between BeginInit and EndInit those calls only set a flag, so
 * designer code gets a single refresh at EndInit. XValue and IsValueSuitableForType pass EditValue
 * through static converters or range checks that key on its runtime type, and neither changes the
 * stored value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DrasaVex.CoreLib;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;

namespace DrasaVex.Client.Main.Common.Controls
{
  [ToolboxItem(true)]
  public class OiNumberEdit : DevExpress.XtraEditors.TextEdit, ISupportInitialize
  {
    /// <summary>
    /// Chooses the format string that IntRefreshContent writes. Custom makes it leave format, mask
    /// and alignment as they already are. Money2Cents and Money0Cents also turn on the thousands
    /// delimiter and right alignment when those settings are left at Default.
    /// </summary>
    public enum EnFormatType
    {
      Custom = 0,

      Money2Cents = 1,

      Money0Cents = 2,

      Integer = 3
    }

    /// <summary>
    /// Decides what XValue converts EditValue into. None returns the raw value, and None plus the
    /// three Nu members make a Default XAllowNull resolve to true.
    /// </summary>
    public enum EnValueType
    {
      None = 0,

      SInt32 = 3,

      SInt64 = 4,

      Decimal = 9,
      
      NuSInt32 = 13,

      NuSInt64 = 14,

      NuDecimal = 19
    }

    /// <summary>
    /// RefreshContent runs at once here because fInitializing starts false, so a new control
    /// already has the defaults applied: Decimal with Money2Cents gives format "n2", AllowNullInput
    /// False and Far alignment.
    /// </summary>
    public OiNumberEdit()
      : base()
    {
      InitializeComponent();

      RefreshContent();
    }

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

    /// <summary>
    /// Only fixes the numeric format and mask types; the format strings come from
    /// IntRefreshContent, which the constructor calls right after this.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();

      Name = "OiNumberEdit";
      
      Size = new Size(135, 20);

      Properties.EditFormat.FormatType = FormatType.Numeric;
      Properties.Mask.MaskType = MaskType.Numeric;

      this.ResumeLayout(false);
    }

    /// <summary>
    /// fInitializing is true only between BeginInit and EndInit; fRefreshNeed records that a
    /// setting changed meanwhile, so EndInit can apply it once.
    /// </summary>
    private bool fInitializing = false;
    private bool fRefreshNeed = false;

    private EnValueType fXEditType = EnValueType.Decimal;

    /// <summary>
    /// Designers skip serializing a value equal to DefaultValue, so each such attribute must match
    /// its field initializer.
    /// </summary>
    [DefaultValue(EnValueType.Decimal)]
    public EnValueType XEditType
    {
      get { return fXEditType; }
      set
      {
        fXEditType = value;

        RefreshContent();
      }
    }

    private EnFormatType fXFormatType = EnFormatType.Money2Cents;

    [DefaultValue(EnFormatType.Money2Cents)]
    public EnFormatType XFormatType
    {
      get { return fXFormatType; }
      set
      {
        fXFormatType = value;

        RefreshContent();
      }
    }

    private DefaultBoolean fXAllowNull = DefaultBoolean.Default;

    [DefaultValue(DefaultBoolean.Default)]
    public DefaultBoolean XAllowNull
    {
      get { return fXAllowNull; }
      set
      {
        fXAllowNull = value;

        RefreshContent();
      }
    }
    
    private DefaultBoolean fXUseThousandsDelimiter = DefaultBoolean.Default;

    [DefaultValue(DefaultBoolean.Default)]
    public DefaultBoolean XUseThousandsDelimiter
    {
      get { return fXUseThousandsDelimiter; }
      set
      {
        fXUseThousandsDelimiter = value;

        RefreshContent();
      }
    }

    private HorzAlignment fXAlignment = HorzAlignment.Default;

    public HorzAlignment XAlignment
    {
      get { return fXAlignment; }
      set
      {
        fXAlignment = value;

        RefreshContent();
      }
    }

    /// <summary>
    /// Reads EditValue as the type named by XEditType and converts again on every read. The setter
    /// stores whatever it is given, so a value set as a string is parsed anew each time it is read.
    /// </summary>
    public object XValue
    {
      get
      {
        object lEditValue = base.EditValue;

        // An empty editor yields GetDefaultValue: null or a zero of the edit type, depending on
        // EffAllowNull.
        if (lEditValue == null) return GetDefaultValue();

        if (Convert.IsDBNull(lEditValue)) return GetDefaultValue();

        switch (fXEditType)
        {
          case EnValueType.None: return lEditValue;

          case EnValueType.SInt32: return EditValue_Int32(lEditValue);

          case EnValueType.SInt64: return EditValue_Int64(lEditValue);

          case EnValueType.Decimal: return EditValue_Decimal(lEditValue);

          // With nulls disallowed, a Nu type reads through the non-nullable converter, so an
          // unconvertible value such as a boxed bool gives 0 instead of null.
          case EnValueType.NuSInt32:
            if (EffAllowNull())
              return EditValue_NuInt32(lEditValue);
            else
              return EditValue_Int32(lEditValue);

          case EnValueType.NuSInt64:
            if (EffAllowNull())
              return EditValue_NuInt64(lEditValue);
            else
              return EditValue_Int64(lEditValue);

          case EnValueType.NuDecimal:
            if (EffAllowNull())
              return EditValue_NuDecimal(lEditValue);
            else
              return EditValue_Decimal(lEditValue);

          // Reached only for numbers outside the declared members, such as one cast from an int;
          // the raw value is returned unconverted.
          default: return lEditValue;
        }
      }
      set
      {
        base.EditValue = value;
      }
    }

    /// <summary>
    /// Reports whether EditValue would convert without falling back: numbers must lie in range and
    /// strings must parse. Null and DBNull pass even when nulls are disallowed, and None always
    /// passes because the switch has no case for it.
    /// </summary>
    public bool IsValueSuitableForType()
    {
      switch (fXEditType)
      {
        case EnValueType.SInt32: return IsValueSuitableFor_Int32(this.EditValue);

        case EnValueType.SInt64: return IsValueSuitableFor_Int64(this.EditValue);

        case EnValueType.Decimal: return IsValueSuitableFor_Decimal(this.EditValue);

        // Nu types share the non-nullable checks, since null already passes in those.
        case EnValueType.NuSInt32: return IsValueSuitableFor_Int32(this.EditValue);

        case EnValueType.NuSInt64: return IsValueSuitableFor_Int64(this.EditValue);

        case EnValueType.NuDecimal: return IsValueSuitableFor_Decimal(this.EditValue);
      }

      return true;
    }

    /// <summary>
    /// An explicit True or False wins; Default follows the edit type, so NuDecimal allows null and
    /// Decimal does not.
    /// </summary>
    private bool EffAllowNull()
    {
      switch (fXAllowNull)
      {
        case DefaultBoolean.False: return false;
        case DefaultBoolean.True: return true;
      }

      return IsNullableValueType();
    }

    /// <summary>
    /// Default turns the delimiter on only for the two money formats; Integer and Custom stay
    /// without it.
    /// </summary>
    private bool EffUseThousandsDelimiter()
    {
      switch (fXUseThousandsDelimiter)
      {
        case DefaultBoolean.False: return false;
        case DefaultBoolean.True: return true;
      }

      switch (fXFormatType)
      {
        case EnFormatType.Money2Cents:
        case EnFormatType.Money0Cents: return true;  
      }

      return false;
    }

    /// <summary>
    /// Default right-aligns (Far) the money formats and left-aligns (Near) Integer and Custom,
    /// though IntRefreshContent returns before applying alignment under Custom.
    /// </summary>
    private HorzAlignment EffAlignment()
    {
      if (fXAlignment == HorzAlignment.Default)
      {
        switch (fXFormatType)
        {
          case EnFormatType.Money2Cents:
          case EnFormatType.Money0Cents: return HorzAlignment.Far;

          default: return HorzAlignment.Near;
        }
      }

      return fXAlignment;
    }

    /// <summary>
    /// None counts as nullable, so an untyped editor allows null unless XAllowNull is False.
    /// </summary>
    private bool IsNullableValueType()
    {
      switch (fXEditType)
      {
        case EnValueType.None:
        case EnValueType.NuSInt32:
        case EnValueType.NuSInt64:
        case EnValueType.NuDecimal: return true;
      }

      return false;
    }

    /// <summary>
    /// Value returned for a null or DBNull EditValue. Boxing a non-null int?, long? or decimal?
    /// yields the plain boxed number, so the Nu cases hand back an ordinary Int32, Int64 or Decimal
    /// zero. The three non-nullable types return zero even when XAllowNull is True.
    /// </summary>
    private object GetDefaultValue()
    {
      bool lAllowNull = EffAllowNull();

      switch (fXEditType)
      {
        // With nulls disallowed, None yields a boxed Int32 zero.
        case EnValueType.None: return lAllowNull ? (object) null : 0;

        case EnValueType.SInt32: return 0;

        case EnValueType.SInt64: return (long)0;

        case EnValueType.Decimal: return (decimal)0;

        case EnValueType.NuSInt32: return lAllowNull ? (object)null : (int?)0;

        case EnValueType.NuSInt64: return lAllowNull ? (object)null : (long?)0;

        case EnValueType.NuDecimal: return lAllowNull ? (object)null : (decimal?)0;
      }

      return lAllowNull ? (object)null : 0;
    }

    /// <summary>
    /// Wraps designer property assignments; while this is active, every setter defers its refresh.
    /// </summary>
    public void BeginInit()
    {
      fInitializing = true;
    }

    /// <summary>
    /// The flag is cleared first so the pending RefreshContent call really refreshes instead of
    /// deferring again. If no setting changed in between, nothing is refreshed.
    /// </summary>
    public void EndInit()
    {
      fInitializing = false;

      if (fRefreshNeed) RefreshContent();
    }

    /// <summary>
    /// Single entry point for the property setters: it defers while initializing and otherwise
    /// applies now.
    /// </summary>
    private void RefreshContent()
    {
      if (fInitializing)
      {
        fRefreshNeed = true;

        return;
      }

      IntRefreshContent();
    }

    /// <summary>
    /// Resets fRefreshNeed first, then resolves every Default through the Eff helpers before
    /// touching Properties.
    /// </summary>
    private void IntRefreshContent()
    {
      fRefreshNeed = false;

      bool lThousandsDelimiter = EffUseThousandsDelimiter();

      bool lAllowNull = EffAllowNull();

      HorzAlignment lAlignment = EffAlignment();

      // Written before the Custom check, so AllowNullInput follows XAllowNull and XEditType under
      // every format.
      Properties.AllowNullInput = lAllowNull ? DefaultBoolean.True : DefaultBoolean.False;

      // Custom leaves edit format, mask, display format and alignment as they were, whether set by
      // the caller or by an earlier refresh.
      if (fXFormatType == EnFormatType.Custom) return;

      String lFormat = null;

      // Take 1234.56 in a culture that groups with commas: "n2" shows 1,234.56, "f2" 1234.56, "n0"
      // 1,235 and "f0" 1235. Integer with a Default delimiter gets "d", because
      // EffUseThousandsDelimiter is false for it.
      switch (fXFormatType)
      {
        case EnFormatType.Money2Cents: lFormat = lThousandsDelimiter ? "n2" : "f2"; break;

        case EnFormatType.Money0Cents: lFormat = lThousandsDelimiter ? "n0" : "f0"; break;

        case EnFormatType.Integer: lFormat = lThousandsDelimiter ? "n0" : "d"; break;
      }

      // The same string goes to edit format, mask and display format, so typing and display keep
      // the same precision and grouping.
      Properties.EditFormat.FormatType = FormatType.Numeric;
      Properties.EditFormat.FormatString = lFormat;

      Properties.Mask.MaskType = MaskType.Numeric;
      Properties.Mask.EditMask = lFormat;

      Properties.DisplayFormat.FormatType = FormatType.Numeric;
      Properties.DisplayFormat.FormatString = lFormat;

      // TextOptions.HAlignment takes effect only when UseTextOptions is set.
      Properties.Appearance.Options.UseTextOptions = true;
      Properties.Appearance.TextOptions.HAlignment = lAlignment;
    }

    /// <summary>
    /// Converts by exact runtime type, so enums and any unlisted type fall to aDefault. Narrower
    /// integers widen as they are. Decimal, double, float, long, ulong and uint are range-checked
    /// and then cast, which truncates toward zero: 12.9m gives 12, -7.5 gives -7, and 3000000000L
    /// gives aDefault.
    /// </summary>
    private static int EditValue_Int32(object aValue, int aDefault = 0)
    {
      if (aValue == null) return aDefault;

      if (Convert.IsDBNull(aValue)) return aDefault;

      Type lType = aValue.GetType();

      if (lType == typeof(Int32)) return (Int32)aValue;

      if (lType == typeof(Int16)) return (Int16)aValue;

      if (lType == typeof(UInt16)) return (UInt16)aValue;

      if (lType == typeof(Byte)) return (Byte)aValue;

      if (lType == typeof(SByte)) return (SByte)aValue;

      if (lType == typeof(Decimal))
      {
        Decimal lValue = (Decimal)aValue;

        // This check keeps the explicit decimal-to-int conversion, which throws OverflowException
        // for out-of-range values, from ever seeing such a value.
        if (lValue < Int32.MinValue) return aDefault;
        if (lValue > Int32.MaxValue) return aDefault;

        return (Int32)lValue;
      }

      if (lType == typeof(String))
      {
        String lValue = (String)aValue;

        // Text is handed to the CoreLib StableToInt extension, with aDefault passed as its
        // fallback.
        return lValue.StableToInt(aDefault);
      }

      if (lType == typeof(Double))
      {
        Double lValue = (Double)aValue;

        // The comparison comes before truncation, so 2147483647.5 already counts as too large and
        // gives aDefault.
        if (lValue < Int32.MinValue) return aDefault;
        if (lValue > Int32.MaxValue) return aDefault;

        return (Int32)lValue;
      }

      if (lType == typeof(Single))
      {
        Single lValue = (Single)aValue;

        if (lValue < Int32.MinValue) return aDefault;
        if (lValue > Int32.MaxValue) return aDefault;

        return (Int32)lValue;
      }

      if (lType == typeof(Int64))
      {
        Int64 lValue = (Int64)aValue;

        if (lValue < Int32.MinValue) return aDefault;
        if (lValue > Int32.MaxValue) return aDefault;

        return (Int32)lValue;
      }

      // Unsigned values cannot be negative, so only the upper bound is checked.
      if (lType == typeof(UInt64))
      {
        UInt64 lValue = (UInt64)aValue;

        if (lValue > Int32.MaxValue) return aDefault;

        return (Int32)lValue;
      }

      if (lType == typeof(UInt32))
      {
        UInt32 lValue = (UInt32)aValue;

        if (lValue > Int32.MaxValue) return aDefault;

        return (Int32)lValue;
      }

      return aDefault;
    }
    /// <summary>
    /// Same type table and range checks as EditValue_Int32, but each failure returns null, and text
    /// goes through TryStrToInt, giving null when it does not parse.
    /// </summary>
    private static Int32? EditValue_NuInt32(object aValue)
    {
      if (aValue == null) return null;

      if (Convert.IsDBNull(aValue)) return null;

      Type lType = aValue.GetType();

      if (lType == typeof(Int32)) return (Int32)aValue;

      if (lType == typeof(Int16)) return (Int16)aValue;

      if (lType == typeof(UInt16)) return (UInt16)aValue;

      if (lType == typeof(Byte)) return (Byte)aValue;

      if (lType == typeof(SByte)) return (SByte)aValue;

      if (lType == typeof(Decimal))
      {
        Decimal lValue = (Decimal)aValue;

        if (lValue < Int32.MinValue) return null;
        if (lValue > Int32.MaxValue) return null;

        return (Int32)lValue;
      }

      if (lType == typeof(String))
      {
        String lValue = (String)aValue;

        Int32 lResult;

        if (lValue.TryStrToInt(out lResult))
          return lResult;
        else
          return null;
      }

      if (lType == typeof(Double))
      {
        Double lValue = (Double)aValue;

        if (lValue < Int32.MinValue) return null;
        if (lValue > Int32.MaxValue) return null;

        return (Int32)lValue;
      }

      if (lType == typeof(Single))
      {
        Single lValue = (Single)aValue;

        if (lValue < Int32.MinValue) return null;
        if (lValue > Int32.MaxValue) return null;

        return (Int32)lValue;
      }

      if (lType == typeof(Int64))
      {
        Int64 lValue = (Int64)aValue;

        if (lValue < Int32.MinValue) return null;
        if (lValue > Int32.MaxValue) return null;

        return (Int32)lValue;
      }

      if (lType == typeof(UInt64))
      {
        UInt64 lValue = (UInt64)aValue;

        if (lValue > Int32.MaxValue) return null;

        return (Int32)lValue;
      }

      if (lType == typeof(UInt32))
      {
        UInt32 lValue = (UInt32)aValue;

        if (lValue > Int32.MaxValue) return null;

        return (Int32)lValue;
      }

      return null;
    }

    /// <summary>
    /// Int64 counterpart of EditValue_Int32. Here uint widens directly and long is returned as it
    /// is, so only decimal, double, float and ulong need a range check. aDefault is an int widened
    /// to long.
    /// </summary>
    private static Int64 EditValue_Int64(object aValue, int aDefault = 0)
    {
      if (aValue == null) return aDefault;

      if (Convert.IsDBNull(aValue)) return aDefault;

      Type lType = aValue.GetType();

      if (lType == typeof(Int64)) return (Int64)aValue;

      if (lType == typeof(Int32)) return (Int32)aValue;

      if (lType == typeof(UInt32)) return (UInt32)aValue;

      if (lType == typeof(Int16)) return (Int16)aValue;

      if (lType == typeof(UInt16)) return (UInt16)aValue;

      if (lType == typeof(Byte)) return (Byte)aValue;

      if (lType == typeof(SByte)) return (SByte)aValue;

      if (lType == typeof(Decimal))
      {
        Decimal lValue = (Decimal)aValue;

        if (lValue < Int64.MinValue) return aDefault;
        if (lValue > Int64.MaxValue) return aDefault;

        return (Int64)lValue;
      }

      if (lType == typeof(String))
      {
        String lValue = (String)aValue;

        // Text goes to StableToInt64 with the widened default as its fallback.
        return lValue.StableToInt64(aDefault);
      }

      if (lType == typeof(Double))
      {
        Double lValue = (Double)aValue;

        if (lValue < Int64.MinValue) return aDefault;
        if (lValue > Int64.MaxValue) return aDefault;

        return (Int64)lValue;
      }

      if (lType == typeof(Single))
      {
        Single lValue = (Single)aValue;

        if (lValue < Int64.MinValue) return aDefault;
        if (lValue > Int64.MaxValue) return aDefault;

        return (Int64)lValue;
      }

      // A ulong above Int64.MaxValue, e.g. 9223372036854775808, gives aDefault.
      if (lType == typeof(UInt64))
      {
        UInt64 lValue = (UInt64)aValue;

        if (lValue > Int64.MaxValue) return aDefault;

        return (Int64)lValue;
      }

      return aDefault;
    }

    /// <summary>
    /// Nullable form of EditValue_Int64: out-of-range values, unlisted types and text that
    /// TryStrToInt64 rejects all give null.
    /// </summary>
    private static Int64? EditValue_NuInt64(object aValue)
    {
      if (aValue == null) return null;

      if (Convert.IsDBNull(aValue)) return null;

      Type lType = aValue.GetType();

      if (lType == typeof(Int64)) return (Int64)aValue;

      if (lType == typeof(Int32)) return (Int32)aValue;

      if (lType == typeof(UInt32)) return (UInt32)aValue;

      if (lType == typeof(Int16)) return (Int16)aValue;

      if (lType == typeof(UInt16)) return (UInt16)aValue;

      if (lType == typeof(Byte)) return (Byte)aValue;

      if (lType == typeof(SByte)) return (SByte)aValue;

      if (lType == typeof(Decimal))
      {
        Decimal lValue = (Decimal)aValue;

        if (lValue < Int64.MinValue) return null;
        if (lValue > Int64.MaxValue) return null;

        return (Int64)lValue;
      }

      if (lType == typeof(String))
      {
        String lValue = (String)aValue;

        Int64 lResult;

        if (lValue.TryStrToInt64(out lResult))
          return lResult;
        else
          return null;
      }

      if (lType == typeof(Double))
      {
        Double lValue = (Double)aValue;

        if (lValue < Int64.MinValue) return null;
        if (lValue > Int64.MaxValue) return null;

        return (Int64)lValue;
      }

      if (lType == typeof(Single))
      {
        Single lValue = (Single)aValue;

        if (lValue < Int64.MinValue) return null;
        if (lValue > Int64.MaxValue) return null;

        return (Int64)lValue;
      }

      if (lType == typeof(UInt64))
      {
        UInt64 lValue = (UInt64)aValue;

        if (lValue > Int64.MaxValue) return null;

        return (Int64)lValue;
      }

      return null;
    }

    /// <summary>
    /// Every integer type converts to decimal exactly, so only double and float need a range check,
    /// against about ±7.9e28; for example 1e30 gives aDefault. Text goes to StableToDecimal with
    /// aDefault as its fallback.
    /// </summary>
    private static Decimal EditValue_Decimal(object aValue, decimal aDefault = 0)
    {
      if (aValue == null) return aDefault;

      if (Convert.IsDBNull(aValue)) return aDefault;

      Type lType = aValue.GetType();

      if (lType == typeof(Decimal)) return (Decimal)aValue;

      if (lType == typeof(Int32)) return (Int32)aValue;

      if (lType == typeof(UInt32)) return (UInt32)aValue;

      if (lType == typeof(Int16)) return (Int16)aValue;

      if (lType == typeof(UInt16)) return (UInt16)aValue;

      if (lType == typeof(Byte)) return (Byte)aValue;

      if (lType == typeof(SByte)) return (SByte)aValue;

      if (lType == typeof(Int64)) return (Int64)aValue;

      if (lType == typeof(UInt64)) return (UInt64)aValue;

      if (lType == typeof(String))
      {
        String lValue = (String)aValue;

        return lValue.StableToDecimal(aDefault);
      }

      if (lType == typeof(Double))
      {
        Double lValue = (Double)aValue;

        // This check keeps the explicit double-to-decimal conversion, which throws
        // OverflowException for out-of-range values, from being reached with such a value.
        if (lValue < (Double)Decimal.MinValue) return aDefault;
        if (lValue > (Double)Decimal.MaxValue) return aDefault;

        return (Decimal)lValue;
      }

      if (lType == typeof(Single))
      {
        Single lValue = (Single)aValue;

        if (lValue < (Single)Decimal.MinValue) return aDefault;
        if (lValue > (Single)Decimal.MaxValue) return aDefault;

        return (Decimal)lValue;
      }

      return aDefault;
    }

    /// <summary>
    /// Nullable form of EditValue_Decimal: out-of-range doubles or floats, unlisted types and text
    /// that TryStrToDecimal rejects all give null.
    /// </summary>
    private static Decimal? EditValue_NuDecimal(object aValue)
    {
      if (aValue == null) return null;

      if (Convert.IsDBNull(aValue)) return null;

      Type lType = aValue.GetType();

      if (lType == typeof(Decimal)) return (Decimal)aValue;

      if (lType == typeof(Int32)) return (Int32)aValue;

      if (lType == typeof(UInt32)) return (UInt32)aValue;

      if (lType == typeof(Int16)) return (Int16)aValue;

      if (lType == typeof(UInt16)) return (UInt16)aValue;

      if (lType == typeof(Byte)) return (Byte)aValue;

      if (lType == typeof(SByte)) return (SByte)aValue;

      if (lType == typeof(Int64)) return (Int64)aValue;

      if (lType == typeof(UInt64)) return (UInt64)aValue;

      if (lType == typeof(String))
      {
        String lValue = (String)aValue;

        Decimal lResult;

        if (lValue.TryStrToDecimal(out lResult))
          return lResult;
        else 
          return null;
      }

      if (lType == typeof(Double))
      {
        Double lValue = (Double)aValue;

        if (lValue < (Double)Decimal.MinValue) return null;
        if (lValue > (Double)Decimal.MaxValue) return null;

        return (Decimal)lValue;
      }

      if (lType == typeof(Single))
      {
        Single lValue = (Single)aValue;

        if (lValue < (Single)Decimal.MinValue) return null;
        if (lValue > (Single)Decimal.MaxValue) return null;

        return (Decimal)lValue;
      }

      return null;
    }

    /// <summary>
    /// Mirrors EditValue_Int32 case for case, but answers whether the conversion would succeed
    /// instead of falling back. Null and DBNull count as suitable; unlisted types such as bool do
    /// not.
    /// </summary>
    private static bool IsValueSuitableFor_Int32(object aValue)
    {
      if (aValue == null) return true;

      if (Convert.IsDBNull(aValue)) return true;

      Type lType = aValue.GetType();

      if (lType == typeof(Int32)) return true;

      if (lType == typeof(Int16)) return true;

      if (lType == typeof(UInt16)) return true;

      if (lType == typeof(Byte)) return true;

      if (lType == typeof(SByte)) return true;

      if (lType == typeof(Decimal))
      {
        Decimal lValue = (Decimal)aValue;

        if (lValue < Int32.MinValue) return false;
        if (lValue > Int32.MaxValue) return false;

        return true;
      }

      if (lType == typeof(String))
      {
        String lValue = (String)aValue;

        int lDummy;

        return lValue.TryStrToInt(out lDummy);
      }

      if (lType == typeof(Double))
      {
        Double lValue = (Double)aValue;

        if (lValue < Int32.MinValue) return false;
        if (lValue > Int32.MaxValue) return false;

        return true;
      }

      if (lType == typeof(Single))
      {
        Single lValue = (Single)aValue;

        if (lValue < Int32.MinValue) return false;
        if (lValue > Int32.MaxValue) return false;

        return true;
      }

      if (lType == typeof(Int64))
      {
        Int64 lValue = (Int64)aValue;

        if (lValue < Int32.MinValue) return false;
        if (lValue > Int32.MaxValue) return false;

        return true;
      }

      if (lType == typeof(UInt64))
      {
        UInt64 lValue = (UInt64)aValue;

        if (lValue > Int32.MaxValue) return false;

        return true;
      }

      if (lType == typeof(UInt32))
      {
        UInt32 lValue = (UInt32)aValue;

        if (lValue > Int32.MaxValue) return false;

        return true;
      }

      return false;
    }

    /// <summary>
    /// Same as IsValueSuitableFor_Int32 with Int64 bounds; int and uint are accepted without a
    /// check.
    /// </summary>
    private static bool IsValueSuitableFor_Int64(object aValue)
    {
      if (aValue == null) return true;

      if (Convert.IsDBNull(aValue)) return true;

      Type lType = aValue.GetType();

      if (lType == typeof(Int64)) return true;

      if (lType == typeof(Int32)) return true;

      if (lType == typeof(UInt32)) return true;

      if (lType == typeof(Int16)) return true;

      if (lType == typeof(UInt16)) return true;

      if (lType == typeof(Byte)) return true;

      if (lType == typeof(SByte)) return true;

      if (lType == typeof(Decimal))
      {
        Decimal lValue = (Decimal)aValue;

        if (lValue < Int64.MinValue) return false;
        if (lValue > Int64.MaxValue) return false;

        return true;
      }

      if (lType == typeof(String))
      {
        String lValue = (String)aValue;

        Int64 lDummy;

        return lValue.TryStrToInt64(out lDummy);
      }

      if (lType == typeof(Double))
      {
        Double lValue = (Double)aValue;

        if (lValue < Int64.MinValue) return false;
        if (lValue > Int64.MaxValue) return false;

        return true;
      }

      if (lType == typeof(Single))
      {
        Single lValue = (Single)aValue;

        if (lValue < Int64.MinValue) return false;
        if (lValue > Int64.MaxValue) return false;

        return true;
      }

      if (lType == typeof(UInt64))
      {
        UInt64 lValue = (UInt64)aValue;

        if (lValue > Int64.MaxValue) return false;

        return true;
      }

      return false;
    }

    /// <summary>
    /// Integer types always fit a decimal. Only a double or float beyond about ±7.9e28, text that
    /// TryStrToDecimal rejects, or an unlisted type fails.
    /// </summary>
    private static bool IsValueSuitableFor_Decimal(object aValue)
    {
      if (aValue == null) return true;

      if (Convert.IsDBNull(aValue)) return true;

      Type lType = aValue.GetType();

      if (lType == typeof(Decimal)) return true;

      if (lType == typeof(Int32)) return true;

      if (lType == typeof(UInt32)) return true;

      if (lType == typeof(Int16)) return true;

      if (lType == typeof(UInt16)) return true;

      if (lType == typeof(Byte)) return true;

      if (lType == typeof(SByte)) return true;

      if (lType == typeof(Int64)) return true;

      if (lType == typeof(UInt64)) return true;

      if (lType == typeof(String))
      {
        String lValue = (String)aValue;

        Decimal lDummy;

        return lValue.TryStrToDecimal(out lDummy);
      }

      if (lType == typeof(Double))
      {
        Double lValue = (Double)aValue;

        if (lValue < (Double)Decimal.MinValue) return false;
        if (lValue > (Double)Decimal.MaxValue) return false;

        return true;
      }

      if (lType == typeof(Single))
      {
        Single lValue = (Single)aValue;

        if (lValue < (Single)Decimal.MinValue) return false;
        if (lValue > (Single)Decimal.MaxValue) return false;

        return true;
      }

      return false;
    }
  }
}
