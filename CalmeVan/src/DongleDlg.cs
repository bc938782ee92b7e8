/*
 * Shows a dialog that reports a dongle authentication error and records which of three choices the
 * user made. The constructor puts the error text into a read-only text box. Each button handler
 * stores a choice string and then closes the form. The caller reads that choice through
 * getButtonClicked once the dialog has closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalmeVan
{
	public class dongleDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.TextBox textBoxDongleErr;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts as "Retry", so the dialog reports Retry if it closes without a button click.
		/// </summary>
		private string m_button = "Retry";

		public dongleDlg(string _errInfo="", bool withFloatingLicense = false)
		{
			InitializeComponent();
            // Hiding the control box removes the title-bar close button, leaving the three buttons
            // as the visible way out.
            this.ControlBox = false;
			if (!withFloatingLicense)
			{
				textBoxDongleErr.Text = _errInfo;
			}
			else
			{
				// Adds, after a blank line, advice naming defaultconfig.ini in the folder that
				// helper.getPublicFolderPath() returns.
				textBoxDongleErr.Text = _errInfo + Environment.NewLine + Environment.NewLine + "For user who are using floating license: "
				+ "Please enable floating license option in " + helper.getPublicFolderPath() + "\\defaultconfig.ini "
				+ "to avoid this error by starting 3D-Viewer. Details about floating license can be found in CS-3D-Api-Manual.";
			}
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			m_button = "Retry";
			this.Close();
		}

		
		private void button2_Click(object sender, System.EventArgs e)
		{
			m_button = "Offline";
			this.Close();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			m_button = "Quit";
			this.Close();
		}

		/// <summary>
		/// Returns "Retry", "Offline" or "Quit" and is meant to be read after the dialog closes.
		/// </summary>
		public string getButtonClicked()
		{
			return m_button;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dongleDlg));
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.textBoxDongleErr = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(118, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(233, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Dongle Authentication Error";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(35, 202);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(101, 49);
			this.button1.TabIndex = 1;
			this.button1.Text = "Retry";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(162, 202);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(154, 49);
			this.button2.TabIndex = 2;
			this.button2.Text = "Continue with Offline-Mode";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(342, 202);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(92, 49);
			this.button3.TabIndex = 3;
			this.button3.Text = "Quit";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// textBoxDongleErr
			// 
			this.textBoxDongleErr.BackColor = System.Drawing.SystemColors.Control;
			this.textBoxDongleErr.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxDongleErr.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxDongleErr.Location = new System.Drawing.Point(35, 51);
			this.textBoxDongleErr.Multiline = true;
			this.textBoxDongleErr.Name = "textBoxDongleErr";
			this.textBoxDongleErr.ReadOnly = true;
			this.textBoxDongleErr.Size = new System.Drawing.Size(399, 145);
			this.textBoxDongleErr.TabIndex = 5;
			// 
			// dongleDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(471, 262);
			this.Controls.Add(this.textBoxDongleErr);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "dongleDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Copyright Protection Error";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
