/*
 * Mutable record pairing an ID of any chosen type with code and name strings.
 */
namespace DrasaVex.Client.Main.Pfr.Dicts
{
    public class SimpleDictItem<IDType>
    {
        public IDType ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
