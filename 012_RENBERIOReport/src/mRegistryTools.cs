/*
 * Declares an internal class mRegistryTools that has no members.
 */
namespace RENBERIO.Report
{
    class mRegistryTools
    {
    }
}
