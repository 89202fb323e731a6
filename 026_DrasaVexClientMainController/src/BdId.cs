/*
 * Holds a single integer Id in a settable property.
 */
namespace DrasaVex.Client.Main.Controller
{
    public class BdId
    {
        public int Id { get; set; }
    }
}
