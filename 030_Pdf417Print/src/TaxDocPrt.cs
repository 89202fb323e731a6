/*
 * Wraps late-bound use of a COM class found by ProgID. One method only checks that the class can
 * be created. The other creates it, sets a print folder and a parameter, then previews a file.
 * Each call makes a fresh instance and turns any exception into false.
 */
using System;
using System.Windows.Forms;

namespace Pdf417Print
{
    public class TaxDocPrt
    {
        public static bool EnadledComObject()
        {
            try
            {
                // Passing true makes an unregistered ProgID throw, so the failure lands in the
                // catch instead of giving CreateInstance a null type.
                Type type = Type.GetTypeFromProgID("TAXDOCPrt.TAXDOCPrint", true);
                Activator.CreateInstance(type);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool PreviewFile(string taxName, string fName)
        {
            try
            {
                Type type = Type.GetTypeFromProgID("TAXDOCPrt.TAXDOCPrint", true);
                dynamic obj = Activator.CreateInstance(type);

                // Points the component at the TGD subfolder of the executable's directory before
                // the preview runs.
                obj.PrintTiffFolder = Application.StartupPath + "\\TGD";
                obj.SetPrintTiffParam("Наименование налогового органа-получателя", taxName);
                obj.PreviewFile(fName, 0);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
