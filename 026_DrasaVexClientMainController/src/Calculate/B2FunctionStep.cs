/*
 * Plain data record for one function step: formula, parameters, result value and calculated flag.
 */
namespace DrasaVex.Client.Main.Controller.Calculate
{
    public class B2FunctionStep
    {
        public string Value;

        public bool IsCalculated;

        public string Formula;

        public string Parameters;
    }
}
