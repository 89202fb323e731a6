/*
 * Holds one calculation argument as a string value with a type tag, and tells whether that value
 * is blank or numerically zero.
 */
using DrasaVex.Client.Main.Controller.Calculate.Enums;

namespace DrasaVex.Client.Main.Controller.Calculate.Args
{
    public class B2Arg
    {
        public ArgTypeEnum ArgType;
        public string ArgVal;

        public B2Arg(string val = null, ArgTypeEnum argType = ArgTypeEnum.All)
        {
            ArgType = argType;
            ArgVal = val;
        }

        public bool IsNotNull()
        {
            return !string.IsNullOrWhiteSpace(ArgVal);
        }

        public bool IsNull()
        {
            return string.IsNullOrWhiteSpace(ArgVal);
        }

        /// <summary>
        /// Blank gives false, a decimal that parses in the current culture gives value != 0, and
        /// text that does not parse gives true; for example "0.00" gives false and "abc" gives
        /// true.
        /// </summary>
        public bool IsNotZero()
        {
            var result = IsNotNull();

            if (result)
            {
                decimal val;
                if (decimal.TryParse(ArgVal, out val))
                    result = val != 0;
                else
                    result = true;
            }

            return result;
        }
    }
}
