/*
 * Returns a PDF library object: one passed as the first argument is returned unchanged, otherwise
 * a new one is fetched and given a font, text size and scale from the arguments or from defaults.
 */
using System;
using System.Windows.Forms;
using RENBERIO.SysLib.Lib2;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using Microsoft.VisualBasic;

namespace RENBERIO.SysLib.Lib2 {
	public partial class _Lib2 {
        #region debenu Library
        static dynamic GetPDFLibrary(params dynamic[] aParams) {
            string sFontFamily = "Arial {1251}";
            double dFontSize = 8;
            DebenuPDFLibraryDLL1811.PDFLibrary oLibrary = null;
            if(aParams.Length > 0) {
                dynamic result = aParams;
                // A single array argument is read as the argument list itself, so callers may pass
                // loose values or one packed array.
                if(Information.VarType(aParams[0]) == (VariantType.Array | VariantType.Variant))
                    result = aParams[0];
                for(int i = 0; i < result.Length; i++) {
                    VariantType xType = Information.VarType(result[i]);
                    // Empty or null entries keep the defaults; slot 0 holds the font family or a
                    // library, slot 1 the font size.
                    if(xType != VariantType.Empty && xType != VariantType.Null) {
                        if(i == 0) {
                            // A library object stops parsing and skips the font setup below.
                            if(xType == VariantType.Object) {
                                oLibrary = result[i];
                                break;
                            }
                            if(!vEmpty(result[i]))
                                sFontFamily = result[i];
                        } else if(i == 1) {
                            if(!vEmpty(result[i]))
                                dFontSize = Convert.ToDouble(result[i]);
                        }
                    }
                } //for
            } //if
            // If GetDQP returns null, null is returned.
            if(oLibrary == null) {
                oLibrary = RENBERIO.DQP.OIDebenuQuickPDF.GetDQP();
                if(oLibrary != null) {
                    oLibrary.AddTrueTypeFont(sFontFamily, 0);
                    oLibrary.SetTextSize(dFontSize);
                    oLibrary.SetScale(0.75);
                }//if
            } // if library == nothing
            return oLibrary;
        }//_GetDqp
        #endregion
    } //_lib2
} //ns
