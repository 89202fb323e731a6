/*
 * Serializable root holding the LMapAccStream list. The constructor creates the list, so a new
 * instance starts empty rather than null.
 */
using System;
using System.Collections.Generic;


namespace DrasaVex.Domain.QueryRecords.Solver
{

[Serializable] public class LMapStorage
	{
	public List <LMapAccStream> AccStreams;

	public LMapStorage ()
		{
		AccStreams = new List<LMapAccStream> ();
		}
	}

}
