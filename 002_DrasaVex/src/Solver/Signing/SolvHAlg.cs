/*
	Используемые алгоритмы хэширования.
*/

namespace DrasaVex.Solver.Signing
{
	public enum SolvHAlg
	{
		/// <summary>
		/// Zero is the default of an unset field, so an unset algorithm reads as None.
		/// </summary>
		None = 0,
		Sha256 = 1
	}
}
