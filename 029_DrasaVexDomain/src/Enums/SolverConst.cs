/*
 * Holds two int constants: Infinite, which is -1, and InfCount, which is one billion.
 */
namespace DrasaVex.Domain.Enums
{
    public static class SolverConst
    {
        public const int Infinite = -1;
        public const int InfCount = 1000000000;
    }
}
