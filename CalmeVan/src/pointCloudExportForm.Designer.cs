namespace CalmeVan
{
    partial class pointCloudExportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_filename = new System.Windows.Forms.TextBox();
            this.btn_browse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown_sampleDist = new System.Windows.Forms.NumericUpDown();
            this.checkBox_useRoi = new System.Windows.Forms.CheckBox();
            this.checkBox_useZip = new System.Windows.Forms.CheckBox();
            this.btn_generate = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sampleDist)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "File name:";
            // 
            // textBox_filename
            // 
            this.textBox_filename.Location = new System.Drawing.Point(110, 12);
            this.textBox_filename.Name = "textBox_filename";
            this.textBox_filename.Size = new System.Drawing.Size(230, 20);
            this.textBox_filename.TabIndex = 1;
            // 
            // btn_browse
            // 
            this.btn_browse.Location = new System.Drawing.Point(346, 10);
            this.btn_browse.Name = "btn_browse";
            this.btn_browse.Size = new System.Drawing.Size(30, 23);
            this.btn_browse.TabIndex = 2;
            this.btn_browse.Text = "...";
            this.btn_browse.UseVisualStyleBackColor = true;
            this.btn_browse.Click += new System.EventHandler(this.btn_browse_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Sample distance:";
            // 
            // numericUpDown_sampleDist
            // 
            this.numericUpDown_sampleDist.Location = new System.Drawing.Point(110, 42);
            this.numericUpDown_sampleDist.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_sampleDist.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDown_sampleDist.Name = "numericUpDown_sampleDist";
            this.numericUpDown_sampleDist.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_sampleDist.TabIndex = 4;
            this.numericUpDown_sampleDist.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // checkBox_useRoi
            // 
            this.checkBox_useRoi.AutoSize = true;
            this.checkBox_useRoi.Location = new System.Drawing.Point(15, 72);
            this.checkBox_useRoi.Name = "checkBox_useRoi";
            this.checkBox_useRoi.Size = new System.Drawing.Size(120, 17);
            this.checkBox_useRoi.TabIndex = 5;
            this.checkBox_useRoi.Text = "Export the ROI only";
            this.checkBox_useRoi.UseVisualStyleBackColor = true;
            // 
            // checkBox_useZip
            // 
            this.checkBox_useZip.AutoSize = true;
            this.checkBox_useZip.Location = new System.Drawing.Point(15, 95);
            this.checkBox_useZip.Name = "checkBox_useZip";
            this.checkBox_useZip.Size = new System.Drawing.Size(140, 17);
            this.checkBox_useZip.TabIndex = 6;
            this.checkBox_useZip.Text = "Write into a zip file";
            this.checkBox_useZip.UseVisualStyleBackColor = true;
            // 
            // btn_generate
            // 
            this.btn_generate.Location = new System.Drawing.Point(150, 125);
            this.btn_generate.Name = "btn_generate";
            this.btn_generate.Size = new System.Drawing.Size(108, 30);
            this.btn_generate.TabIndex = 7;
            this.btn_generate.Text = "Generate";
            this.btn_generate.UseVisualStyleBackColor = true;
            this.btn_generate.Click += new System.EventHandler(this.btn_generate_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(268, 125);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(108, 30);
            this.btn_cancel.TabIndex = 8;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // generateSTL
            // 
            this.AcceptButton = this.btn_generate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(388, 167);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_generate);
            this.Controls.Add(this.checkBox_useZip);
            this.Controls.Add(this.checkBox_useRoi);
            this.Controls.Add(this.numericUpDown_sampleDist);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_browse);
            this.Controls.Add(this.textBox_filename);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "pointCloudExportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sampleDist)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.TextBox textBox_filename;
        private System.Windows.Forms.Button btn_browse;
        private System.Windows.Forms.Label label2;
        protected System.Windows.Forms.NumericUpDown numericUpDown_sampleDist;
        protected System.Windows.Forms.CheckBox checkBox_useRoi;
        protected System.Windows.Forms.CheckBox checkBox_useZip;
        protected System.Windows.Forms.Button btn_generate;
        private System.Windows.Forms.Button btn_cancel;
    }
}
