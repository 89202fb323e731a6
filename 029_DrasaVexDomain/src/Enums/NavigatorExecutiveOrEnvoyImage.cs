/*
 * Enumeration of three values: ToParentFolder is zero, Executive one and Envoy two.
 */
namespace DrasaVex.Domain.Enums
{
    public enum NavigatorExecutiveOrEnvoyImage
    {
        ToParentFolder = 0,
        Executive      = 1,
        Envoy          = 2
    }//enum NavigatorExecutiveOrEnvoyImage
}
