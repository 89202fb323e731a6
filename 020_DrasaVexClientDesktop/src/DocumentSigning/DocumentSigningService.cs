/*
 * Loads a document by id through the CSLA data portal and decides how it gets signed. For three
 * template form kinds, a yes/no prompt replaces the signing form, and a "yes" moves the document
 * straight to the Ready status. All other documents open the modal signing form, whose result is
 * returned.
 */
using System;
using System.Windows.Forms;
using Csla;
using DrasaVex.Client.Main.Module.Interface.DocumentSigning;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.DocumentLight.Criteria;
using DrasaVex.Domain.DocumentLight.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Signers.Command;

namespace DrasaVex.Client.Desktop.DocumentSigning
{
    public class DocumentSigningService : IDocumentSigning
    {
        /// <inheritdoc />
        public DialogResult ShowSigningDialog(Guid docId, bool subscribeOnly)
        {
            var doc = DataPortal.Fetch<DocumentLightEdit>(new DocSigningCriteria(docId));
            // A missing document yields Abort, so callers can tell it apart from a user
            // cancelling.
            if (doc == null)
                return DialogResult.Abort;

            // On this path no signing form opens, and subscribeOnly has no effect.
            if (TemplateUtils.IsOfrCrsBigData(doc.DocFormNum) ||
                TemplateUtils.IsOfrcrsMain(doc.DocFormNum)    ||
                TemplateUtils.IsOfrfatcaMain(doc.DocFormNum))
            {
                // Button1 makes the first button the default.
                if (OiDialogs.YesNoMsgBox("Вы уверены, что хотите перевести документ в состояние \"Готов к сдаче\"?",
                                          "Перевод в состояние \"Готов к сдаче\"", 
                                          MessageBoxDefaultButton.Button1))
                {
                    // The status set is DocumentStatus.Ready with today's date; the time
                    // part is dropped, so the change is dated to midnight of the local day.
                    DocumentChangeStatusAndSigning.Execute(docId, DocumentStatus.Ready,
                        DateTime.Today);
                    
                    return DialogResult.OK;
                }
                else
                {
                    // Declining leaves the status unchanged.
                    return DialogResult.Cancel;
                }
            }

            // subscribeOnly is forwarded to the form unchanged.
            var form = new DocumentSigningForm(doc, false, subscribeOnly);
            // The form's own result, such as OK or Cancel, is returned as is.
            return form.ShowDialog();
        }
    }
}
