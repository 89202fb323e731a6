/*
 * Serializable class with no members, so it carries no data.
 */
using System;
using Csla;

namespace DrasaVex.Domain.Document.Edit.Cell
{
    [Serializable]
    public class CellEditList
    {

    }
}
