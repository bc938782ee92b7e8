/*
 * Menu, click and tab handlers of the main form. They open the performance dialog, start the
 * calculation options for the pseudocolor view, show a context menu and redraw the connection of
 * the selected tab. They also toggle the image mask and set the window title from the configured
 * matching method. The mask toggle works through the shared API and the images in m_pkg3d, and
 * ends by fetching the images again from the API.
 */
using System;
using System.Windows.Forms;
using cSharpWrapper;
using System.Drawing.Imaging;


namespace CalmeVan
{
    public partial class mainForm : Form, IScrollZoomListener, IPcmapListener, ITabpageTextGenerator, IRoiComparePair
    {

        private void toolStripMenuItem2_Click(object sender, System.EventArgs e) {
			performanceDlg dlg = new performanceDlg(m_configuration.api, m_pkg3d, m_configuration);
            // The dialog's events lead back to this form's own handlers, so it can open the
            // options, image-loading and config dialogs while it is shown modally.
            dlg.onOpenOptionsDlg += this.optionsToolStripMenuItem_Click;
			dlg.onOpenLoadImgCompactDlg += this.loadSingleRawImgToolStripMenuItem_Click;
			dlg.onOpenLoadImgDualDlg += this.loadDualRawImgToolStripMenuItem_Click;
			dlg.onOpenConfigDlg += this.toolStripMenuItem_LoadConfig_Click;
            dlg.ShowDialog();
        }

        private void adjustPseudocolorToolStripMenuItem_Click(object sender, System.EventArgs e) {
            // The last argument is true only when the pseudocolor ROI is valid, its bitmap exists
            // and drawing is on.
            startCalculationOptions(sender, e, 2, m_pcm.m_pcmRoiIsValid && m_pcm.m_pcmBmp != null && m_pcm.m_drawPcm);
        }



        private void scalePictureBoxIn3DView_DoubleClick(object sender, System.EventArgs e) {
            adjustPseudocolorToolStripMenuItem_Click(sender, e);
        }

        private void scalePictureBoxIn3DView_Click(object sender, System.EventArgs e) {
            // The cast exposes which button was pressed; only a right click opens the context
            // menu, and other buttons do nothing here.
            MouseEventArgs e2 = (MouseEventArgs)e;
            if (e2.Button == MouseButtons.Right) {
                showContextMenu(sender, e);
            }
        }

        private void toolStripMenuItem_LoadConfig_Click_1(object sender, EventArgs e) {
        }

        private void roiComparisonWizardToolStripMenuItem_Click(object sender, EventArgs e) {
            startCalculationOptions(sender, e, 2, m_pcm.m_pcmRoiIsValid && m_pcm.m_pcmBmp != null && m_pcm.m_drawPcm);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            // Tabs are matched by key, and only these three redraw their connection; any other tab
            // leaves everything as it is.
            if (tabControl1.SelectedTab == tabControl1.TabPages["tabPage_heightMap"]) {
                tabObject_HeightMap.drawConnection();
            } else if (tabControl1.SelectedTab == tabControl1.TabPages["tabPage_rectA"]) {
                tabObject_RectImgA.drawConnection();
            } else if (tabControl1.SelectedTab == tabControl1.TabPages["tabPage_confMap"]) {
                tabObject_ConfMap.drawConnection();
            }
        }

        #region MaskFunctionality

        private unsafe void enableMaskToolStripMenuItem_Click(object sender, System.EventArgs e) {

            if (enableMaskToolStripMenuItem.Checked) {

                // Unchecking removes the mask from the API and fetches the images again, so they
                // come back unmasked.
                enableMaskToolStripMenuItem.Checked = false;
                m_configuration.api.setImageMask(null);
                getImgsFromApi();
            } else {

                enableMaskToolStripMenuItem.Checked = true;

                // Checking fetches the images again only when a 24-bit mask image has already been
                // loaded; without one, only the check mark changes.
                if (m_pkg3d.m_imgRaw.m_MaskImg_24bit != null) {
                    getImgsFromApi();
                }
            }
        }

        #endregion

        /// <summary>
        /// The mask menu is offered only while block matching is active and not offline. The title is
        /// refreshed on every call, so it follows a method change.
        /// </summary>
        private void applyMatchingMethodConditions() {
            if (isBlockMatchingActive() && !m_offline) {
                setMaskMenuVisible(true);
            } else {
                setMaskMenuVisible(false);
            }
            setMainWindowTitle();
        }

        private void setMainWindowTitle() {
            if (m_configuration.api.config.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_LEGACY) {
                this.Text = m_mainWindowTitel + " [Block Matching]";
            } else if (m_configuration.api.config.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_NEXT) {
                this.Text = m_mainWindowTitel + " [Block Matching (Next)]";
            } else {
                this.Text = m_mainWindowTitel + " [SGM]";
            }
        }

    }
}
