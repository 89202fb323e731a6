/*
 * Reads one export template XML node into a value format description: how strictly the value must
 * be present, its type with length and fraction digits, an optional enum list, and pattern, test
 * and dict strings. LoadFromExportTemplateNode reads the attributes and hands the format attribute
 * to ParseFormatAttr, which sets Type, Length, Frac and DateFormat. Codes in the type and format
 * attributes accept both Cyrillic and Latin letters that look alike.
 */
using System.Xml.Linq;
using System;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export
{
    public class ValueFormat
    {
        public PresenceRequirement Required;
        public String DateFormat = "";
        public ValueFormatType Type;
        public int Length;
        public int Frac;
        public String Pattern = "";
        public string[] Enum;
        public bool IsSingleEnum;
        public String TestExpression = "";
        public String Dict = "";

        public void LoadFromExportTemplateNode(XElement aET)
        {
            // A missing type attribute becomes an empty string after Denull and Trim, and the
            // empty case below maps it to NonRequired.
            string s = Stuff.Denull(ExchangeTemplate.NodeCore.B2nStringAttribute(aET, "type", "")).Trim();
            switch (s)
            {
                // Cyrillic and Latin letters that look the same are listed side by side, so a
                // template typed in either layout gives the same result.
                case "Н":
                case "H":
                    Required = PresenceRequirement.NonRequired;
                    break;
                case "":
                    Required = PresenceRequirement.NonRequired;
                    break;
                case "О":
                case "O":
                    Required = PresenceRequirement.Required;
                    break;
                case "У":
                    Required = PresenceRequirement.ConditionallyRequired;
                    break;
                case "П":
                    Required = PresenceRequirement.Deferred;
                    break;
				// All four mixes of Cyrillic and Latin О and Е are accepted for the same code.
				case "ОE":
				case "OE":
				case "ОЕ":
				case "OЕ":
          			Required = PresenceRequirement.RequiredOrEmpty;
                    break;
				// An unknown code gives None, which is not the same as an empty code giving
				// NonRequired.
				default:
                    Required = PresenceRequirement.None;
                    break;
            }

            ParseFormatAttr(ExchangeTemplate.NodeCore.B2nStringAttribute(aET, "format", ""));
            
            s = ExchangeTemplate.NodeCore.B2nStringAttribute(aET, "enum", "");
            if (!s.IsNullOrEmpty())
            {
              // A value without commas gives a one-element array, for example "A" becomes ["A"].
              Enum = s.Split(',');
              Enum.PerformOnEach(item => item.XTrim());
            }
            else
              Enum = null;
            // True only for exactly one non-empty item, for example "A" but not "A,B".
            IsSingleEnum = Enum != null && Enum.Length == 1 && Enum[0].NotNullOrEmpty();

            Pattern = ExchangeTemplate.NodeCore.B2nStringAttribute(aET, "pattern", "");

            TestExpression = ExchangeTemplate.NodeCore.B2nStringAttribute(aET, "test", "");

            Dict = ExchangeTemplate.NodeCore.B2nStringAttribute(aET, "dict", "");
        }

        /// <summary>
        /// Example: "N(10.2)" splits into "N" and "10.2)", loses the ")", becomes "10,2", and gives
        /// RealNum with Length 10 and Frac 2. Fields that the chosen branch does not set keep their
        /// previous values.
        /// </summary>
        private void ParseFormatAttr(string aString)
        {
            string FormatName, Params;
            string Length = "";
            string Frac = "";

            Stuff.SplitTwoTokens(aString, '(', out FormatName, out Params, false);
            FormatName = FormatName.Trim();
            Params = Params.Trim();

            if (FormatName.IsNullOrEmpty())
            {
                Type = ValueFormatType.None;
                return;
            }

            // The closing bracket is optional, so "C(20" parses the same as "C(20)".
            if (Params.EndsWith(")"))
                Params = Params.Substring(0, Params.Length - 1);

            if (!Params.IsNullOrEmpty())
            {
                // Replacing dots with commas lets both "10.2" and "10,2" separate length from
                // fraction.
                Stuff.SplitTwoTokens(Params.Replace('.', ','), ',', out Length, out Frac, false);
                Length = Length.Trim();
                Frac = Frac.Trim();
            }

            // Only the first letter of the name counts, lowercased, so "Char" and "C" are the
            // same; 'd' has no Cyrillic form and 'и' has no Latin one.
            switch (Stuff.XToLowerInvariant(FormatName)[0])
            {
                case 'c':
                case 'с':
                    Type = ValueFormatType.Char;
                    this.Length = Params.StrToInt(0);
                    break;
                case 'n':
                case 'н':
                    // Without a fraction part, "N(10)" is an integer with Frac 0.
                    if (Frac.IsNullOrEmpty())
                    {
                        Type = ValueFormatType.IntegerNum;
                        this.Length = Length.StrToInt(0);
                        this.Frac = 0;
                    }
                    else
                    {
                        Type = ValueFormatType.RealNum;
                        this.Length = Length.StrToInt(0);
                        this.Frac = Frac.StrToInt(0);
                    }
                    break;
                case 'd':
                    Type = ValueFormatType.Date;
                    this.Length = Params.StrToInt(0);
                    // A zero Length, for example when the parameter is not a number, makes Params
                    // a VB6-style date format that is converted for .NET.
                    if (this.Length == 0) 
                       this.DateFormat = Params.ConvertDateFormatFromVB6();
                    break;
                case 't':
                case 'т':
                    Type = ValueFormatType.Text;
                    this.Length = Params.StrToInt(0);
                    break;
                case 'k':
                case 'к':
                    Type = ValueFormatType.Code;
                    this.Length = Params.StrToInt(0);
                    break;
                case 'и':
                    Type = ValueFormatType.Inn;
                    break;
                default:
                    Type = ValueFormatType.None;
                    break;
            }
        }

        public bool IsTypeNumberic()
        {
            return Type == ValueFormatType.RealNum || Type == ValueFormatType.IntegerNum;
        }
    }
}
