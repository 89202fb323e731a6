/*
 * Sets the visible controls and navigation flags of the wizard's download and prepare pages for
 * one of three states: first show, error or completed. UpdateState picks the page by reference and
 * hands the state to that page's method; any other page throws ArgumentException.
 */
using System;

using DevExpress.XtraWizard;

namespace DrasaVex.Client.Desktop.WizardInstallKladr.Internal
{
    class PageStates
    {
        /// <summary>
        /// These are the only states handled; any other value cast to this enum reaches the default
        /// branch and throws.
        /// </summary>
        public enum States
        {
            FirstShow = 0,
            Error = 1,
            Completed = 2
        }

        public static void UpdateState(WizardInstallKladr form, BaseWizardPage page, States state)
        {
            if (page == form.wpDownload)
            {
                UpdatePageDownload(form, state);
            }
            else if (page == form.wpPrepare)
            {
                UpdatePagePrepare(form, state);
            }
            else
            {
                // The page name is passed as the exception's parameter name.
                throw new ArgumentException("Unkown Wizard Page", page.Name);
            }
        }

        private static void UpdatePagePrepare(WizardInstallKladr form, PageStates.States state)
        {
            switch (state)
            {
                // On first show the ready label and error markers are hidden, and Next stays off
                // until the state becomes Completed.
                case States.FirstShow:
                    form.lblPrepareReady.Visible = false;
                    form.wpPrepare.AllowNext = false;
                    form.lblPrepareError.Visible = false;
                    form.pictPrepareError.Visible = false;
                    break;
                // Error shows the error label and picture and keeps Next disabled, so the user
                // cannot move on.
                case States.Error:
                    form.lblPrepareReady.Visible = false;
                    form.wpPrepare.AllowNext = false;
                    form.lblPrepareError.Visible = true;
                    form.pictPrepareError.Visible = true;
                    break;
                case States.Completed:
                    form.lblPrepareReady.Visible = true;
                    form.wpPrepare.AllowNext = true;
                    form.lblPrepareError.Visible = false;
                    form.pictPrepareError.Visible = false;
                    break;
                default:
                    throw new ArgumentException("Unknown parameter: " + state);
            }
        }

        private static void UpdatePageDownload(WizardInstallKladr form, PageStates.States state)
        {
            switch (state)
            {
                // First show resets the progress bar to its minimum and disables both Back and
                // Next while downloading.
                case States.FirstShow:
                    form.panel1.Visible = true;
                    form.pictDownloadMessage.Visible = false;
                    form.lblDownloadMessage.Visible = false;
                    form.btnDownloadRetry.Visible = false;
                    form.wpDownload.AllowBack = false;
                    form.wpDownload.AllowNext = false;
                    form.pgDownloadProgress.EditValue = form.pgDownloadProgress.Properties.Minimum;
                    break;
                // Error hides panel1, shows the message, picture and retry button, and allows Back
                // but not Next.
                case States.Error:
                    form.panel1.Visible = false;
                    form.pictDownloadMessage.Visible = true;
                    form.lblDownloadMessage.Visible = true;
                    form.btnDownloadRetry.Visible = true;
                    form.wpDownload.AllowBack = true;
                    form.wpDownload.AllowNext = false;
                    break;
                // Completed shows panel1 again and enables both Back and Next; the progress bar
                // keeps its current value.
                case States.Completed:
                    form.panel1.Visible = true;
                    form.pictDownloadMessage.Visible = false;
                    form.lblDownloadMessage.Visible = false;
                    form.btnDownloadRetry.Visible = false;
                    form.wpDownload.AllowBack = true;
                    form.wpDownload.AllowNext = true;
                    break;
                default:
                    throw new ArgumentException("Unknown parameter: " + state);
            }
        }
    }
}
