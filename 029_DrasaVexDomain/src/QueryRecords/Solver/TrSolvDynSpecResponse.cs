/*
 * Serializable element type of TrSolvDynResponse.Specs; it declares no fields.
 */
using System;


namespace DrasaVex.Domain.QueryRecords.Solver
{

[Serializable] public class TrSolvDynSpecResponse
	{
	}

}
