/*
 * Shows a dialog for choosing a lower and an upper disparity limit with two scrollbars, and
 * previews the choice on downscaled copies of a height map and a rectified image. Each accepted
 * scrollbar change calls updatePreview, which turns both limits into millimetres, draws in-range
 * heights as gray, and draws out-of-range heights as black on the height preview. On the rectified
 * preview it marks heights above the range red and below it green. Apply writes both values into
 * the parent's api config and sets the flag that doApply returns once the dialog has closed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using System.Security.Principal;

namespace CalmeVan
{
	/// <summary>
	/// Dialog for choosing the lower and upper disparity limits, previewed on downscaled copies of
	/// the height map and the rectified image.
	/// </summary>
	public class disparityWizard : System.Windows.Forms.Form
	{


		// Img store
		private System.Drawing.Bitmap m_reducedHeightMapMinMax;
		/// <summary>
		/// Downscaled source images are never drawn on; each preview pass starts from a fresh copy
		/// of them.
		/// </summary>
		private System.Drawing.Bitmap m_reducedRectifiedImageWithPlane;

		/// <summary>
		/// Stays false unless Apply is clicked.
		/// </summary>
		private bool m_doApply;

		// parent form
		private config3DViewer m_config;

		/// <summary>
		/// Preview size; per-pixel GetPixel/SetPixel work stays small enough to redo on every
		/// scrollbar move.
		/// </summary>
		private int reducedHeight = 200;
		private int reducedWidth = 200;



		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.PictureBox dispPreviewPictureBox;

		private System.Windows.Forms.Label upperDisparitySelectorLabel;

		private System.Windows.Forms.Label lowerDisparitySelectorLabel;

		private System.Windows.Forms.Label disparityImagePreviewLabel;

		private System.Windows.Forms.PictureBox rectPictPreview;

		private System.Windows.Forms.TextBox upperDispOutBox;

		private System.Windows.Forms.TextBox lowerDispOutBox;

		private System.Windows.Forms.Button ApplyChangesAndClose;

		private System.Windows.Forms.Button Cancel;

		private System.Windows.Forms.ToolTip toolTip1;

		private System.Windows.Forms.HScrollBar upperDisparityScrollbar;
		private System.Windows.Forms.HScrollBar lowerDisparityScrollbar;
		private System.Windows.Forms.Label RectImagePreviewLabel;

		/// <summary>
		/// _originDStart and _originDEnd set the starting selection, and _dispLowerLimit and
		/// _dispUpperLimit set the scrollbar bounds.
		/// </summary>
		public disparityWizard(config3DViewer _cfg, int _originDStart, int _originDEnd, 
			Bitmap _rectifiedImage, Bitmap _heightMapMinMax, 
			float[] _dispAsFloat, int _dispHeight, int _dispWidth,
			decimal _dispLowerLimit, decimal _dispUpperLimit )
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();

			// tooltips
			toolTip1.SetToolTip(this.upperDisparityScrollbar, "Select the upper height range used for the calculation. Red marked areas will be not used for calculation.");
			toolTip1.SetToolTip(this.lowerDisparityScrollbar, "Select the lower height range used for the calculation. Green marked areas will be not used for calculation.");
			toolTip1.SetToolTip(this.dispPreviewPictureBox, "Preview of the disparity image with reduced resolution.");
			toolTip1.SetToolTip(this.rectPictPreview, "Preview of the rectified image with red/green marked areas that will not be part of the calculation.");


			// get values@parent
			m_config = _cfg;

			// calc reduced picts
			helper.resizeBitmapNoInterpolation(_heightMapMinMax, ref m_reducedHeightMapMinMax, reducedWidth, reducedHeight, true );
			// Both copies are requested at reducedWidth x reducedHeight, so the preview loop can
			// use one pixel position in both.
			helper.resizeBitmapNoInterpolation(_rectifiedImage, ref m_reducedRectifiedImageWithPlane, reducedWidth, reducedHeight, true ); 

			// init stuff
			lowerDispOutBox.Text = _originDStart.ToString();
			upperDispOutBox.Text = _originDEnd.ToString();

			// The scrollbar maximum gets 9 added because a WinForms scrollbar can only reach
			// Maximum - LargeChange + 1; this assumes the default LargeChange of 10. The upper bar
			// starts one above the lower bar's minimum and the lower bar stops one below the upper
			// limit, so a gap of at least 1 is always possible.
			upperDisparityScrollbar.Maximum =(int)_dispUpperLimit + 9;
			upperDisparityScrollbar.Minimum =(int) _dispLowerLimit + 1;

			// Example: with limits 0 and 64, the upper bar can reach 1..64 (Maximum 73) and the
			// lower bar 0..63 (Maximum 72).
			lowerDisparityScrollbar.Maximum = (int)_dispUpperLimit-1 + 9;
			lowerDisparityScrollbar.Minimum = (int)_dispLowerLimit;


			// Setting Value fires the ValueChanged handlers, which already enforce lower < upper.
			// The lower bar goes to its minimum first, so neither start is clamped by the value
			// the other bar had before.
			lowerDisparityScrollbar.Value = lowerDisparityScrollbar.Minimum;
			// ScrollBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so the
			// starting values must lie within the limits set above.
			upperDisparityScrollbar.Value = _originDEnd;
			lowerDisparityScrollbar.Value = _originDStart;

			// init pfotos
			rectPictPreview.Image = m_reducedRectifiedImageWithPlane;
			rectPictPreview.Refresh();

			// Assigning a Value that is already set raises no ValueChanged, so the first preview
			// is drawn explicitly.
			updatePreview(lowerDisparityScrollbar.Value, upperDisparityScrollbar.Value);

			// default cursor
			this.Cursor = Cursors.Default;
		}
	

		#region Clean up code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// components owns toolTip1, so the tooltip is released here.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Control Code

		
		/// <summary>
		/// The scrollbar values are written because the handlers keep lower below upper for them.
		/// </summary>
		private void ApplyChangesAndClose_Click(object sender, System.EventArgs e)
		{
			// set parameters@parent
			m_config.api.config.dStart = lowerDisparityScrollbar.Value;
			m_config.api.config.dEnd = upperDisparityScrollbar.Value;
			// Set before Close so the caller can still read it through doApply after the form has
			// closed.
			m_doApply = true;
			
			// set wait cursor
			this.Cursor = Cursors.WaitCursor;
			

			
			// exit
			this.Close();
		}
		
		/// <summary>
		/// Caller reads this after the dialog closes; true only when Apply was pressed.
		/// </summary>
		public bool doApply()
		{
			// Also switches the form to the wait cursor as a side effect.
			this.Cursor = Cursors.WaitCursor;
			return m_doApply;
			
		}


		/// <summary>
		/// Resets the flag, so a Cancel after an earlier Apply still makes doApply return false.
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			// cancel
			m_doApply = false;

			// exit
			this.Close();
		}




		//-----------------------------------------------------------------------------------------
		private void lowerDisparityScrollbar_ValueChanged(object sender, System.EventArgs e)
		{

			// Keeps lower strictly below upper; resetting Value fires this handler again, which
			// then updates the preview.
			if(lowerDisparityScrollbar.Value >= upperDisparityScrollbar.Value)
			{
				lowerDisparityScrollbar.Value = upperDisparityScrollbar.Value - 1;
				return;
			}

			// The text box is only updated once a value passes the check, so it never shows a
			// rejected value.
			lowerDispOutBox.Text = lowerDisparityScrollbar.Value.ToString();

			updatePreview(lowerDisparityScrollbar.Value, upperDisparityScrollbar.Value);
	}
		//-----------------------------------------------------------------------------------------
		private void upperDisparityScrollbar_ValueChanged(object sender, System.EventArgs e)
		{
			if (upperDisparityScrollbar.Value <= lowerDisparityScrollbar.Value)
			{
				// Example: lower at 5 and upper dragged to 5 gives upper 6; the reassignment
				// re-enters this handler, which then updates the text and the preview.
				upperDisparityScrollbar.Value = lowerDisparityScrollbar.Value + 1;
				return;
			}

			upperDispOutBox.Text = upperDisparityScrollbar.Value.ToString();

			updatePreview(
				lowerDisparityScrollbar.Value,
				upperDisparityScrollbar.Value);
		}
		//--------------------------------------------------------------------------------------
		private unsafe void updatePreview(int _newDStart, int _newDEnd)
		{
			// get actual values
			Bitmap newDisparityImage =
				  new Bitmap(m_reducedHeightMapMinMax);


			// Working copies are drawn on, so marks from an earlier limit pair never carry over.
			Bitmap newRectifiedImage =
				new Bitmap(m_reducedRectifiedImageWithPlane);

			float newHeightCalcLow = 0.0f;
			float newHeightCalcUpper = 0.0f;
			// Each sample's height is taken as this reference minus the sample's converted value.
			float actualHeightCalc = 0.0f;

			// Both limits and the reference height are converted to mm, so the preview compares
			// heights in the same unit.
			m_config.api.dispToMm(&newHeightCalcLow, _newDStart, false);
			m_config.api.dispToMm(&newHeightCalcUpper, _newDEnd, false);
			m_config.api.dispToMm( &actualHeightCalc, 0 , true);
	


			// Reads come from the untouched source while writes go to the copies, so pixels drawn
			// earlier never affect later reads.
			for (int h = 0; h < m_reducedHeightMapMinMax.Height; h++)
			{
				for (int w = 0; w < m_reducedHeightMapMinMax.Width; w++)
				{
					Color actPixCol = m_reducedHeightMapMinMax.GetPixel(w, h);
					// Only the green channel is read as the height sample; 0 means no data and the
					// pixel is left unchanged.
					int actPixSig = actPixCol.G;

					// Stays 0 for no-data pixels, but those are skipped before it is used.
					float heightAsFloat = 0.0f;

					// check
					if (!(actPixSig <= 0))
					{
						// Scales the 8-bit value to the 16-bit gray range expected by grayToMm.
						m_config.api.grayToMm(&heightAsFloat, (ushort)(actPixSig * 256));

						// calc new outputpixel
						float newHeight = actualHeightCalc - heightAsFloat;

						// outofrange
						if (newHeight > newHeightCalcUpper || newHeight < newHeightCalcLow)
						{
							// black pix
							newDisparityImage.SetPixel(w, h, Color.FromArgb(0, 0, 0));
						}
						else
						{
							// convert back
							int convByte = (int)((newHeight - newHeightCalcLow) /
								(newHeightCalcUpper - newHeightCalcLow) * 255.0f);
							// The range low..upper maps linearly onto 0..255. Example: low 10 mm,
							// upper 30 mm and height 20 mm give (10/20)*255 = 127; a height equal
							// to upper gives 255.
							newDisparityImage.SetPixel(w, h, Color.FromArgb(convByte, convByte, convByte));
						}

						// check if too large 
						if (newHeight > newHeightCalcUpper && m_config.api.config.doCalcRectifiedImage)
						{
							// red pix
							newRectifiedImage.SetPixel(w, h, Color.FromArgb(255, 0, 0));
						}
						// The two tests exclude each other, so a pixel is marked at most once.
						// With doCalcRectifiedImage false, the rectified preview shows no marks.
						if (newHeight < newHeightCalcLow && m_config.api.config.doCalcRectifiedImage)
						{
							// green pix
							newRectifiedImage.SetPixel(w, h, Color.FromArgb(0, 255, 0));
						}
					}
				}
			}

			// update image
			dispPreviewPictureBox.Image = newDisparityImage;
			// Each call replaces the PictureBox image with a newly built bitmap.
			dispPreviewPictureBox.Refresh();

			// upate image of rectified image
			rectPictPreview.Image = newRectifiedImage;
			rectPictPreview.Refresh();
		}

		#endregion

		

		private void disparityWizard_FormClosing(object sender, FormClosingEventArgs e)
		{
			
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(disparityWizard));
			this.dispPreviewPictureBox = new System.Windows.Forms.PictureBox();
			this.upperDisparitySelectorLabel = new System.Windows.Forms.Label();
			this.lowerDisparitySelectorLabel = new System.Windows.Forms.Label();
			this.disparityImagePreviewLabel = new System.Windows.Forms.Label();
			this.rectPictPreview = new System.Windows.Forms.PictureBox();
			this.upperDispOutBox = new System.Windows.Forms.TextBox();
			this.lowerDispOutBox = new System.Windows.Forms.TextBox();
			this.ApplyChangesAndClose = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.upperDisparityScrollbar = new System.Windows.Forms.HScrollBar();
			this.lowerDisparityScrollbar = new System.Windows.Forms.HScrollBar();
			this.RectImagePreviewLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dispPreviewPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rectPictPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// dispPreviewPictureBox
			// 
			this.dispPreviewPictureBox.Location = new System.Drawing.Point(530, 129);
			this.dispPreviewPictureBox.Name = "dispPreviewPictureBox";
			this.dispPreviewPictureBox.Size = new System.Drawing.Size(400, 360);
			this.dispPreviewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.dispPreviewPictureBox.TabIndex = 2;
			this.dispPreviewPictureBox.TabStop = false;
			// 
			// upperDisparitySelectorLabel
			// 
			this.upperDisparitySelectorLabel.AutoSize = true;
			this.upperDisparitySelectorLabel.Location = new System.Drawing.Point(527, 19);
			this.upperDisparitySelectorLabel.Name = "upperDisparitySelectorLabel";
			this.upperDisparitySelectorLabel.Size = new System.Drawing.Size(118, 13);
			this.upperDisparitySelectorLabel.TabIndex = 3;
			this.upperDisparitySelectorLabel.Text = "Upper height range limit";
			// 
			// lowerDisparitySelectorLabel
			// 
			this.lowerDisparitySelectorLabel.AutoSize = true;
			this.lowerDisparitySelectorLabel.Location = new System.Drawing.Point(16, 19);
			this.lowerDisparitySelectorLabel.Name = "lowerDisparitySelectorLabel";
			this.lowerDisparitySelectorLabel.Size = new System.Drawing.Size(118, 13);
			this.lowerDisparitySelectorLabel.TabIndex = 4;
			this.lowerDisparitySelectorLabel.Text = "Lower height range limit";
			// 
			// disparityImagePreviewLabel
			// 
			this.disparityImagePreviewLabel.AutoSize = true;
			this.disparityImagePreviewLabel.Location = new System.Drawing.Point(527, 100);
			this.disparityImagePreviewLabel.Name = "disparityImagePreviewLabel";
			this.disparityImagePreviewLabel.Size = new System.Drawing.Size(101, 13);
			this.disparityImagePreviewLabel.TabIndex = 5;
			this.disparityImagePreviewLabel.Text = "Height map preview";
			// 
			// rectPictPreview
			// 
			this.rectPictPreview.Location = new System.Drawing.Point(19, 129);
			this.rectPictPreview.Name = "rectPictPreview";
			this.rectPictPreview.Size = new System.Drawing.Size(400, 360);
			this.rectPictPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.rectPictPreview.TabIndex = 6;
			this.rectPictPreview.TabStop = false;
			// 
			// upperDispOutBox
			// 
			this.upperDispOutBox.Location = new System.Drawing.Point(878, 51);
			this.upperDispOutBox.Name = "upperDispOutBox";
			this.upperDispOutBox.ReadOnly = true;
			this.upperDispOutBox.Size = new System.Drawing.Size(52, 20);
			this.upperDispOutBox.TabIndex = 7;
			// 
			// lowerDispOutBox
			// 
			this.lowerDispOutBox.Location = new System.Drawing.Point(367, 53);
			this.lowerDispOutBox.Name = "lowerDispOutBox";
			this.lowerDispOutBox.ReadOnly = true;
			this.lowerDispOutBox.Size = new System.Drawing.Size(52, 20);
			this.lowerDispOutBox.TabIndex = 8;
			// 
			// ApplyChangesAndClose
			// 
			this.ApplyChangesAndClose.Location = new System.Drawing.Point(805, 510);
			this.ApplyChangesAndClose.Name = "ApplyChangesAndClose";
			this.ApplyChangesAndClose.Size = new System.Drawing.Size(125, 23);
			this.ApplyChangesAndClose.TabIndex = 9;
			this.ApplyChangesAndClose.Text = "Apply";
			this.ApplyChangesAndClose.UseVisualStyleBackColor = true;
			this.ApplyChangesAndClose.Click += new System.EventHandler(this.ApplyChangesAndClose_Click);
			// 
			// Cancel
			// 
			this.Cancel.Location = new System.Drawing.Point(649, 510);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(125, 23);
			this.Cancel.TabIndex = 10;
			this.Cancel.Text = "Cancel";
			this.Cancel.UseVisualStyleBackColor = true;
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 30000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			// 
			// upperDisparityScrollbar
			// 
			this.upperDisparityScrollbar.Location = new System.Drawing.Point(530, 53);
			this.upperDisparityScrollbar.Name = "upperDisparityScrollbar";
			this.upperDisparityScrollbar.Size = new System.Drawing.Size(320, 18);
			this.upperDisparityScrollbar.TabIndex = 11;
			this.upperDisparityScrollbar.ValueChanged += new System.EventHandler(this.upperDisparityScrollbar_ValueChanged);
			// 
			// lowerDisparityScrollbar
			// 
			this.lowerDisparityScrollbar.Location = new System.Drawing.Point(19, 53);
			this.lowerDisparityScrollbar.Name = "lowerDisparityScrollbar";
			this.lowerDisparityScrollbar.Size = new System.Drawing.Size(320, 18);
			this.lowerDisparityScrollbar.TabIndex = 11;
			this.lowerDisparityScrollbar.ValueChanged += new System.EventHandler(this.lowerDisparityScrollbar_ValueChanged);
			// 
			// RectImagePreviewLabel
			// 
			this.RectImagePreviewLabel.AutoSize = true;
			this.RectImagePreviewLabel.Location = new System.Drawing.Point(16, 100);
			this.RectImagePreviewLabel.Name = "RectImagePreviewLabel";
			this.RectImagePreviewLabel.Size = new System.Drawing.Size(120, 13);
			this.RectImagePreviewLabel.TabIndex = 5;
			this.RectImagePreviewLabel.Text = "Rectified image preview";
			// 
			// disparityWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(954, 552);
			this.Controls.Add(this.lowerDisparityScrollbar);
			this.Controls.Add(this.upperDisparityScrollbar);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.ApplyChangesAndClose);
			this.Controls.Add(this.lowerDispOutBox);
			this.Controls.Add(this.upperDispOutBox);
			this.Controls.Add(this.rectPictPreview);
			this.Controls.Add(this.RectImagePreviewLabel);
			this.Controls.Add(this.disparityImagePreviewLabel);
			this.Controls.Add(this.lowerDisparitySelectorLabel);
			this.Controls.Add(this.upperDisparitySelectorLabel);
			this.Controls.Add(this.dispPreviewPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "disparityWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Height Range Wizard";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.disparityWizard_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.dispPreviewPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rectPictPreview)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
