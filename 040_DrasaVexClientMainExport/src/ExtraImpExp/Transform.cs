/*
 * Declares a delegate that maps one string to another string.
 */
using System;

namespace DrasaVex.Client.Main.Export.ExtraImpExp
{
    public delegate String Transform(String value);
}
