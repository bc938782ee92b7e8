/*
 * Dialog for choosing the shape (square or circle) and the size of the comparison area. Both
 * values are loaded from the configuration's local settings. On Apply they are written back and
 * persisted with writeLocalSettingsToRegistry. The size combo box and the track bar show the same
 * value and keep each other in step. Cancel closes without touching the settings.
 */
using System;
using System.Windows.Forms;

namespace CalmeVan
{
    public partial class roiCompareWizard : Form
    {
        config3DViewer m_cfg;
        /// <summary>
        /// Largest radius. The combo box gets MAXRADIUS + 1 entries, and the designer sets the
        /// track bar maximum to the same 99, so one index serves both controls.
        /// </summary>
        const int MAXRADIUS = 99;

        public roiCompareWizard(ref config3DViewer _cfg)
        {
            InitializeComponent();

            //fill available roi sizes
            for (int i = 0; i <= MAXRADIUS; i++)
            {
                // Entry i is a square of side 2i+1, so the list index equals the radius: index 10
                // shows "21 x 21" and index 99 shows "199 x 199".
                int s = i * 2 + 1;
                string tmpString = s.ToString() + " x " + s.ToString();
                this.comboBox_roiSize.Items.Add(tmpString);
            }

            m_cfg = _cfg;
            int tmpRoiForm = _cfg.m_localSettings.m_roiForm;
            int tmpRadius = _cfg.m_localSettings.m_roiRadius;
            if (tmpRoiForm == (int)pcmRoiType.CIRCLE)
            {
                this.radioButton_square.Checked = false;
                this.radioButton_circle.Checked = true;
            }
            else
            {
                this.radioButton_square.Checked = true;
                this.radioButton_circle.Checked = false;
            }

            // A stored radius outside 0..99 would be an invalid index for both controls, so the
            // view falls back to radius 10, shown as 21 x 21.
            if ((tmpRadius >= 0) && (tmpRadius <= MAXRADIUS))
            {
                this.comboBox_roiSize.SelectedIndex = tmpRadius;
                this.trackBar1.Value = tmpRadius;
            }
            else
            {
                this.comboBox_roiSize.SelectedIndex = 10;
                this.trackBar1.Value = 10;
            }
            
            //fill tooltips
            string toolTip;
            toolTip = "";
            toolTip = "You can compare the height difference of two areas. " + "\n";
            toolTip = toolTip + "To choose the 1st area, please press ctrl-key and left click the mouse. " + "\n";
            toolTip = toolTip + "To choose the 2nd area please release ctrl-key and just left click the mouse." + "\n";
            toolTip = toolTip + "To cancel the choice of areas, please press 'A'.";

            this.toolTip1.SetToolTip(this, toolTip);

            toolTip = "Select the shape of area";
            this.toolTip1.SetToolTip(this.lbl_formRoi, toolTip);
            this.toolTip1.SetToolTip(this.radioButton_square, toolTip);
            this.toolTip1.SetToolTip(this.radioButton_circle, toolTip);

            toolTip = "Select the size of area";
            this.toolTip1.SetToolTip(this.lbl_roiSize, toolTip);
            this.toolTip1.SetToolTip(this.comboBox_roiSize, toolTip);

            toolTip = "The wizard will be closed. " + "\n";
            toolTip = toolTip + "The current settings will be applied in the next areas";
            this.toolTip1.SetToolTip(this.btn_apply, toolTip);

            toolTip = "The wizard will be closed. " + "\n";
            toolTip = toolTip + "The changes of settings will be discarded.";
            this.toolTip1.SetToolTip(this.btn_cancel, toolTip);
            
        }

        private void btn_apply_Click(object sender, EventArgs e)
        {
            // The selected index is stored directly as the radius. Whenever the square button is
            // not checked, the shape is stored as circle.
            this.m_cfg.m_localSettings.m_roiRadius = this.comboBox_roiSize.SelectedIndex;
            this.m_cfg.m_localSettings.m_roiForm = this.radioButton_square.Checked ? (int)pcmRoiType.SQUARE : (int)pcmRoiType.CIRCLE;
            this.m_cfg.m_localSettings.writeLocalSettingsToRegistry();
            this.Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void comboBox_roiSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each handler sets the other control. The echoed assignment carries the value that
            // control already has, which raises no further change event, so the pair settles after
            // one round.
            trackBar1.Value = comboBox_roiSize.SelectedIndex;
        }

        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            comboBox_roiSize.SelectedIndex = trackBar1.Value;
        }
    }
}
