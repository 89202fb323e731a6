/*
 * Bundles a document id, a context string and a B2Parsing instance into one object, set by the
 * constructor and settable afterwards.
 */
namespace DrasaVex.Client.Main.Controller.Calculate
{    
    public class B2ParsingItem
    {
        public string DocId { get; set; }
        public string Context { get; set; }
        public B2Parsing Class;

        public B2ParsingItem(string docId, string context, B2Parsing cl)
        {
            DocId = docId;
            Context = context;
            Class = cl;
        }
    }
}
