/*
 * Gives the address element its own class, inheriting all members from the address type.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class Address : Address_Type { }
}
