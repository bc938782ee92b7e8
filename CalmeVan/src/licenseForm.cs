/*
 * Fills the license labels when the form is built, using a query to the configuration's API. If
 * the query returns nonzero, every field shows N.A. An expiry note is added only when the helper
 * reports the date as close. The OK button closes the form, and the link label tries to open the
 * web page, ignoring any failure.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace CalmeVan
{
    public partial class licenseForm : Form
    {
        public licenseForm(ref config3DViewer _viewerCfg)
        {
            InitializeComponent();

            cSharpWrapper.DALVINIALicenseInfo licInfo = new cSharpWrapper.DALVINIALicenseInfo();
            // Zero counts as success; any other value skips licInfo and falls to the N.A branch.
            if (_viewerCfg.api.getLicenseInformation(licInfo) == 0)
            {
                label_licType.Text = licInfo.multiLicense ? "Multi License" : "Single License";
                label_licNo.Text = licInfo.numLicense.ToString();
                label_licValidUntil.Text = licInfo.validUntil;
                label_licSerNo.Text = licInfo.serialNumber;

                int daysLeft = 0;
                // The helper fills daysLeft through ref; when it returns false, label_extraInfo
                // keeps its empty designer text.
                if (helper.expireSoon(licInfo.validUntil, ref daysLeft))
                {
                    if (daysLeft >= 0)
                    {
                        label_extraInfo.Text = "The license will expire in " + daysLeft + " days.";
                    }
                    else
                    {
                        // A negative count means the date has passed, so -5 is shown as expired
                        // for 5 days.
                        label_extraInfo.Text = "The license has already expired for " + Math.Abs(daysLeft) + " days.";
                    }
                }
            }
            else
            {
                label_licType.Text = "N.A";
                label_licNo.Text = "N.A";
                label_licValidUntil.Text = "N.A";
                label_licSerNo.Text = "N.A";
                label_extraInfo.Text = "";
            }
        }

        private void Btn_licInfoOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void infoLabel2_Click(object sender, EventArgs e)
        {
            try
            {
                // The empty catch makes a failed launch do nothing instead of throwing.
                Process.Start("http://www.lanvovio.example");
            }
            catch
            {
            }
        }
    }
}
