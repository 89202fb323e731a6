/*
 * Enumeration of two named values, with ToParentFolder fixed at zero.
 */
namespace DrasaVex.Domain.Enums
{
    public enum NavigatorBranchOfficeImage
    {
        ToParentFolder = 0,
        BranchOffice = 1
    }//enum NavigatorBranchOfficeImage
}
