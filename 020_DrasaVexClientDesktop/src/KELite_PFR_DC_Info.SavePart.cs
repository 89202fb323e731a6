/*
 * Saves each record of a list as a binary file, followed by one ".sig" file per non-empty
 * signature, under names built from the record's file name and its position.
 */
using System.Collections;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DrasaVex.Client.Desktop
{
	/// <summary>
    /// KELite_PFR_DC_Info.
    /// </summary>
    public partial class KELite_PFR_DC_Info : DevExpress.XtraEditors.XtraForm
	{

        #region ~.private fields

        /// <summary>
        /// Writes every record in coll into the folder held in path, then its non-empty signatures.
        /// Returns false when a path passes 255 characters or when any thrown error ends the loop.
        /// </summary>
        private bool save_part(ArrayList coll)
        {
            try
            {
                for (int i = 0; i < coll.Count; i++)
                {
                    dynamic knew_record = null;
                    knew_record = coll[i];
                    // path is joined by plain concatenation, so it must already end with a
                    // separator; the second argument is the 1-based record position.
                    string file_name = unique_filename(path + Path.GetFileName((string)knew_record.FileName), (i + 1).ToString());
                    // A record with empty content writes no data file, yet its signatures are
                    // still saved under the computed name.
                    if(knew_record.Content.Count > 0)
                    {
                        if (file_name.Length > 255)
                        {
                            System.Windows.Forms.MessageBox.Show(too_long, "Сохранить");
                            // Returning here leaves files already written in place.
                            return false;
                        }
                        File.WriteAllBytes(file_name, KELite.build_bin(knew_record.Content));
                    }
                    // The loop below reads signs_collection, so this call must come first for each
                    // record.
                    BuildSignCollection(knew_record.GetSignatures());
                    for (int j = 0; j < signs_collection.Count; j++)
                    {
                        dynamic knew_sign = null;
                        knew_sign = signs_collection[j];
                        if (knew_sign.Content.Count > 0)
                        {
                            // The first signature gets "name.sig"; the third (j = 2) gets
                            // "name(3).sig".
                            string sign_file = file_name + (j != 0 ? "(" + (j + 1) + ")" : "") + ".sig";
                            if (sign_file.Length > 255)
                            {
                                System.Windows.Forms.MessageBox.Show(too_long, "Сохранить");
                                return false;
                            }
                            File.WriteAllBytes(sign_file, KELite.build_bin(knew_sign.Content));
                        }
                    }
                }
            }
            catch
            {
                // Any error ends the save silently, with no message, unlike the length check.
                return false;
            }
            return true;
        }
        #endregion
    }
}
