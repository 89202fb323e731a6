/*
 * Pairs a name with an untyped value; both public fields stay writable after construction.
 */
namespace DrasaVex.Client.PrintDoc.Eval
{
    public class TVariable
    {
        public TVariable(string aName, object aValue)
        {
            Name = aName;
            Value = aValue;
        }

        public string Name;
        public object Value;
    }
}
