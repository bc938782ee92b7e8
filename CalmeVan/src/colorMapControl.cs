/*
 * Dialog for choosing the height range of a pseudo-color map: the distance to the zero plane
 * painted blue (start) and red (end), and whether that range is absolute or follows the ROI. Each
 * bound is shown twice, as a track bar in integer thousandths of a millimetre and as a spinner in
 * millimetres. The mouse-up handlers keep each pair in step, keep start below end and raise an
 * event so the host can react. Apply checks the pair, copies it into the PcmVisualPara and writes
 * it to the registry before closing, while Cancel closes without storing anything.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Win32;

namespace CalmeVan
{
    public partial class colorMapControl : Form
    {
        const string regPath = "Software\\LANVOVIO\\3D";
        private PcmVisualPara m_visualPara = new PcmVisualPara();
        
        /// <summary>
        /// Raised after the start track bar or start spinner is released and the other control has
        /// been set to match it.
        /// </summary>
        public event EventHandler onDefinedStartChanged;
        /// <summary>
        /// Raised after the end track bar or end spinner is released and the other control has been
        /// set to match it.
        /// </summary>
        public event EventHandler onDefinedEndChanged;
        /// <summary>
        /// Raised when the absolute-range check box is clicked.
        /// </summary>
        public event EventHandler modusChanged;

        /// <summary>
        /// Constructs a new instance of the color map settings dialog.
        /// </summary>
        /// <param name="zmin">The minimum possible distance to zero plane.</param>
        /// <param name="zmax">The maximum possible distance to zero plane.</param>
        public colorMapControl(float zmin, float zmax, ref PcmVisualPara visualPara)
        {
            InitializeComponent();
            m_visualPara = visualPara;

            checkBoxUseAbsoluteDStartDEnd.Checked = visualPara.m_useAbsoluteDStartDEnd;

            // Each bound keeps 0.1 mm from the far end of the range so start can stay below end:
            // with zmin = -2 and zmax = 5 the start spinner spans -2 to 4.9 and the end spinner
            // spans -1.9 to 5.
            numericUpDownZMinToZeroMm.Minimum = (decimal)zmin;
            numericUpDownZMaxToZeroMm.Maximum = (decimal)zmax;
            numericUpDownZMinToZeroMm.Maximum = (decimal)(zmax - 0.1);
            numericUpDownZMaxToZeroMm.Minimum = (decimal)(zmin + 0.1);

            // Track bars count in integer thousandths of a millimetre, so the same example gives
            // start -2000 to 4900 and end -1900 to 5000; the 100 offset is the 0.1 mm gap.
            trackBarRangeStart.Minimum = (int)(zmin * 1000f);
            trackBarRangeEnd.Maximum = (int)(zmax * 1000f);
            trackBarRangeStart.Maximum = (int)(zmax * 1000f - 100f);
            trackBarRangeEnd.Minimum = (int)(zmin * 1000f + 100f);

            // Arrow keys move 10 units (0.01 mm) and page keys move 50 units (0.05 mm).
            trackBarRangeStart.SmallChange = 10;
            trackBarRangeEnd.SmallChange = 10;
            trackBarRangeStart.LargeChange = 50;
            trackBarRangeEnd.LargeChange = 50;
            
            // Falls back to the full zmin to zmax range when no range was stored (both values
            // still at float.MinValue and float.MaxValue), when the stored range lies outside the
            // current heights or past the caps set above, or when absolute mode is off, so
            // ROI-relative use always starts from the full range.
            if((visualPara.m_definedStartDistMmBlue == float.MinValue && visualPara.m_definedEndDistMmRed == float.MaxValue) 
                || (visualPara.m_definedEndDistMmRed > zmax || visualPara.m_definedStartDistMmBlue < zmin) || (!visualPara.m_useAbsoluteDStartDEnd)
                || (decimal)visualPara.m_definedStartDistMmBlue > numericUpDownZMinToZeroMm.Maximum
                || (decimal)visualPara.m_definedEndDistMmRed < numericUpDownZMaxToZeroMm.Minimum
                || (int)(visualPara.m_definedStartDistMmBlue * 1000f) > trackBarRangeStart.Maximum
                || (int)(visualPara.m_definedEndDistMmRed * 1000f) < trackBarRangeEnd.Minimum)
            {
                // not defined by customer,
                // or defined start and end value does not match the current height range 
                trackBarRangeStart.Value = (int)(zmin * 1000f);
                trackBarRangeEnd.Value = (int)(zmax * 1000f);
                numericUpDownZMinToZeroMm.Value = (decimal)zmin;
                numericUpDownZMaxToZeroMm.Value = (decimal)zmax;

            }
            else
            {
                // The stored start and end have been checked above against the 0.1 mm caps.
                trackBarRangeStart.Value = (int)(visualPara.m_definedStartDistMmBlue * 1000f);
                trackBarRangeEnd.Value = (int)(visualPara.m_definedEndDistMmRed * 1000f);
                numericUpDownZMinToZeroMm.Value = (decimal)visualPara.m_definedStartDistMmBlue;
                numericUpDownZMaxToZeroMm.Value = (decimal)visualPara.m_definedEndDistMmRed;

            }

            // The bound controls can only be edited in absolute mode; the CheckedChanged handler
            // keeps this in step afterwards.
            groupBoxPcmPara.Enabled = visualPara.m_useAbsoluteDStartDEnd;
            
            this.toolTipColorMapControl.SetToolTip(this.checkBoxUseAbsoluteDStartDEnd,
                          "If checked, then the color of pseudo color map \nonly depends on real height value, not depends on ROI.\n" +
                          "If not checked, the color only depends on chosen ROI. ");
            
            this.toolTipColorMapControl.SetToolTip(this.trackBarRangeStart,
                          "Its actual value (distance to zero plane) is shown below left. \nThis will be displayed as blue in pseudo-color map.");
            this.toolTipColorMapControl.SetToolTip(this.trackBarRangeEnd,
                          "Its actual value (distance to zero plane) is shown below right. \nThis will be displayed as red in pseudo-color map.");

            this.toolTipColorMapControl.SetToolTip(this.numericUpDownZMinToZeroMm,
                          "You can adjust the display color of a pseudo-color map \naccording to distance to zero plane. \n" +
                          "This is the start value which is displayed as blue.");
            this.toolTipColorMapControl.SetToolTip(this.numericUpDownZMaxToZeroMm,
                          "You can adjust the display color of a pseudo-color map \naccording to distance to zero plane. \n" +
                          "This is the end value which is displayed as red.");

            this.toolTipColorMapControl.SetToolTip(this.BtnApply,
                          "The wizard will be closed and the settings \nwill be applied on pseudo-color map.");

            this.toolTipColorMapControl.SetToolTip(this.btnCancel,
                          "Cancel the changes. Pseudo-color map won't take any change");
           
        }

        private void BtnApply_Click(object sender, EventArgs e)
        {
            // End must be strictly above start; otherwise a message is shown, the dialog stays
            // open and nothing is stored.
            if(numericUpDownZMaxToZeroMm.Value > numericUpDownZMinToZeroMm.Value)
            {
                if (checkBoxUseAbsoluteDStartDEnd.Checked == true)
                {
                    m_visualPara.m_useAbsoluteDStartDEnd = true;
                }
                else
                {
                    m_visualPara.m_useAbsoluteDStartDEnd = false;
                }
                // Only the spinner values are stored; the track bars serve as a second input for
                // them.
                m_visualPara.m_definedStartDistMmBlue = (float)numericUpDownZMinToZeroMm.Value;
                m_visualPara.m_definedEndDistMmRed = (float)numericUpDownZMaxToZeroMm.Value;
                // Marks the settings as confirmed and then persists them.
                m_visualPara.m_firstUsePcm = false;

                m_visualPara.writeValuesToReg();

                this.Close();
            }
            else
            {
                helper.infoBox("Please ensure that end value is bigger than start value.");
            }


        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void trackBarRangeStart_MouseUp(object sender, MouseEventArgs e)
        {
            // Keeps start at least 10 units (0.01 mm) below end: with end at 3000 and start
            // dragged to 3200, start becomes 2990 and the spinner shows 2.99 mm.
            if (trackBarRangeStart.Value >= trackBarRangeEnd.Value)
            {
                trackBarRangeStart.Value = trackBarRangeEnd.Value - 10;
            }
            numericUpDownZMinToZeroMm.Value = (decimal)(trackBarRangeStart.Value / 1000f);
            onDefinedStartChanged(this, e);
        }

        private void trackBarRangeEnd_MouseUp(object sender, MouseEventArgs e)
        {
            // Mirror of the start rule: end is pushed to 10 units above start if it was released
            // on or below start.
            if (trackBarRangeEnd.Value <= trackBarRangeStart.Value)
            {
                trackBarRangeEnd.Value = trackBarRangeStart.Value + 10;
            }
            numericUpDownZMaxToZeroMm.Value = (decimal)(trackBarRangeEnd.Value / 1000f);
            onDefinedEndChanged(this, e);
        }

        private void numericUpDownZMinToZeroMm_MouseUp(object sender, MouseEventArgs e)
        {
            // Same 0.01 mm separation in spinner units; the value is then scaled by 1000 and
            // truncated to an integer for the track bar, so 1.234 mm becomes 1234.
            if (numericUpDownZMinToZeroMm.Value >= numericUpDownZMaxToZeroMm.Value)
            {
                numericUpDownZMinToZeroMm.Value = numericUpDownZMaxToZeroMm.Value - 0.01M;
            }
            trackBarRangeStart.Value = (int)(numericUpDownZMinToZeroMm.Value * 1000M);
            onDefinedStartChanged(this, e);
        }

        private void numericUpDownZMaxToZeroMm_MouseUp(object sender, MouseEventArgs e)
        {
            // Mirror of the start spinner rule, moving end 0.01 mm above start before the end
            // track bar is set.
            if (numericUpDownZMaxToZeroMm.Value <= numericUpDownZMinToZeroMm.Value)
            {
                numericUpDownZMaxToZeroMm.Value = numericUpDownZMinToZeroMm.Value + 0.01M;
            }
            trackBarRangeEnd.Value = (int)(numericUpDownZMaxToZeroMm.Value * 1000M);
            onDefinedEndChanged(this, e);
        }

        /// <summary>
        /// Enables or disables the whole bound group whenever the check state changes, including
        /// the constructor's assignment when it changes the state.
        /// </summary>
        private void checkBoxUseAbsoluteDStartDEnd_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxPcmPara.Enabled = checkBoxUseAbsoluteDStartDEnd.Checked;
        }

        /// <summary>
        /// Returns the start spinner value as a float by formatting the decimal and parsing it back
        /// with the same current culture, so the decimal separator matches in both steps; for
        /// example 1.250 gives 1.25f.
        /// </summary>
        public float getCurrentStartDistSliderVal()
        {
            string valStr = numericUpDownZMinToZeroMm.Value.ToString();
            CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            
            return Single.Parse(valStr, NumberStyles.Any, ci);
        }
        
        /// <summary>
        /// Same conversion as the start getter, applied to the end spinner.
        /// </summary>
        public float getCurrentEndDistSliderVal()
        {
            string valStr = numericUpDownZMaxToZeroMm.Value.ToString();
            CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();

            return Single.Parse(valStr, NumberStyles.Any, ci);
        }

        /// <summary>
        /// Lets the host read the absolute-mode state before Apply has stored it.
        /// </summary>
        public bool getCurrentCheckStatus()
        {
            return  checkBoxUseAbsoluteDStartDEnd.Checked;
        }

        /// <summary>
        /// Click is used here rather than CheckedChanged, which also fires when the constructor
        /// sets the state.
        /// </summary>
        private void checkBoxUseAbsoluteDStartDEnd_Click(object sender, EventArgs e)
        {
            modusChanged(this,e);
        }
    }
}
