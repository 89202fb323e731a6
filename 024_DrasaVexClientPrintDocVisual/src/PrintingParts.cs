/*
 * Stores printing parts in a growable array indexed from 1 and totals the print steps they need.
 * AddPart grows the array through Expand and then writes into the new last slot. GetStepsCount
 * walks the stored parts in that same numbering.
 */
namespace DrasaVex.Client.PrintDoc.Visual
{
    using System;
    
    class PrintingParts
    {
    	private PrintingPart[] fParts;
    	private Int32 fCount;
    	private Int32 fCapacity;

    	#region Стандартные методы класса

    	private void Class_Initialize()
    	{
    		fParts = new PrintingPart[1];
    		fCapacity = 0;
    		fCount = 0;
    	}

    	#endregion

    	#region Методы

    	/// <summary>
    	/// Indexes are one-based: slot 0 is never filled, so anything outside 1..Count returns null
    	/// instead of throwing.
    	/// </summary>
    	public PrintingPart Parts(Int32 aIndex)
    	{
    		PrintingPart functionReturnValue = null;
    		if (aIndex > 0 && aIndex <= fCount)
    		{
    			functionReturnValue = fParts[aIndex];
    		}
    		return functionReturnValue;
    	}

    	public Int32 Count()
    	{
    		return fCount;
    	}

    	/// <summary>
    	/// Expand has already raised fCount, so the new part lands at the new count, e.g. the first
    	/// part goes to index 1.
    	/// </summary>
    	public void AddPart(PrintingPart aPart)
    	{
    		Expand();
    		fParts[fCount] = aPart;
    	}

    	/// <summary>
    	/// Capacity jumps to 16 first and then doubles (16, 32, 64), and the array gets one extra
    	/// slot because index 0 stays unused.
    	/// </summary>
    	private void Expand()
    	{
    		if (fCount >= fCapacity)
    		{
    			if (fCapacity < 16)
    			{
    				fCapacity = 16;
    			}
    			else
    			{
    				fCapacity *= 2;
    			}
    			Array.Resize(ref fParts, fCapacity + 1);
    		}
    		fCount++;
    	}

    	/// <summary>
    	/// Dynamic parts add their DynamicsCount and others add 1, e.g. one static part plus one
    	/// dynamic part with DynamicsCount 3 gives 4; with aCheckedOnly only user-checked parts
    	/// count.
    	/// </summary>
    	public UInt32 GetStepsCount(Boolean aCheckedOnly)
    	{
    		Int32 i;
    		UInt32 j = 0;
    		for (i = 1; i <= fCount; i++)
    		{
    			if ( ! aCheckedOnly || fParts[i].CheckByUser)
    			{
    				if (fParts[i].IsDynamic)
    				{
    					j += fParts[i].DynamicsCount;
    				}
    				else
    				{
    					j++;
    				}
    			}
    		}
    		return j;
    	}

    	#endregion
    }
}
