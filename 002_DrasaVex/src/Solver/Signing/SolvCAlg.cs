/*
	Используемые алгоритмы подписи.
*/

namespace DrasaVex.Solver.Signing
{
	public enum SolvCAlg
	{
		/// <summary>
		/// Zero is the default of an unset field, so an unset algorithm reads as None.
		/// </summary>
		None = 0,
		Rsa = 1
	}
}
