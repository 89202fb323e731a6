/*
 * Three enums, for a nature that may be mixed, a presence level and a signer's origin, each with
 * None as zero.
 */
namespace DrasaVex.Client.Main.Common.Records
{
    public enum MultiNature
    {
        None = 0,
        LegalPerson = 1,
        PrivatePerson = 2,
        Multi = 3
    }

    public enum MultiPresence
    {
        None = 0,
        Several = 1,
        All = 2
    }

    public enum EnSignerOrigin
    {
        None = 0,
        EmployeeSigner = 1,
        EnvoySigner = 2
    }
}
