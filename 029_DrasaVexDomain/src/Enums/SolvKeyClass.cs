/*
 * Numbers key classes 0 to 3; Debug is Developers (2), and Big is Stronghold (3).
 */
namespace DrasaVex.Domain.Enums
{
    public enum SolvKeyClass
    {
        None = 0,
        Production = 1,
        Developers = 2,
        Stronghold = 3,
        Unknown = None, LKUndef = None, Debug = Developers, Circulation = Production, Big = Stronghold,
    }
}
