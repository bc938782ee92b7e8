namespace CalmeVan
{
    partial class colorMapControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BtnApply = new System.Windows.Forms.Button();
            this.trackBarRangeStart = new System.Windows.Forms.TrackBar();
            this.numericUpDownZMinToZeroMm = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownZMaxToZeroMm = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.trackBarRangeEnd = new System.Windows.Forms.TrackBar();
            this.checkBoxUseAbsoluteDStartDEnd = new System.Windows.Forms.CheckBox();
            this.groupBoxPcmPara = new System.Windows.Forms.GroupBox();
            this.toolTipColorMapControl = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRangeStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZMinToZeroMm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZMaxToZeroMm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRangeEnd)).BeginInit();
            this.groupBoxPcmPara.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnApply
            // 
            this.BtnApply.Location = new System.Drawing.Point(15, 342);
            this.BtnApply.Name = "BtnApply";
            this.BtnApply.Size = new System.Drawing.Size(75, 23);
            this.BtnApply.TabIndex = 0;
            this.BtnApply.Text = "Apply";
            this.BtnApply.UseVisualStyleBackColor = true;
            this.BtnApply.Click += new System.EventHandler(this.BtnApply_Click);
            // 
            // trackBarRangeStart
            // 
            this.trackBarRangeStart.Location = new System.Drawing.Point(15, 59);
            this.trackBarRangeStart.Name = "trackBarRangeStart";
            this.trackBarRangeStart.Size = new System.Drawing.Size(343, 45);
            this.trackBarRangeStart.TabIndex = 1;
            this.trackBarRangeStart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarRangeStart_MouseUp);
            // 
            // numericUpDownZMinToZeroMm
            // 
            this.numericUpDownZMinToZeroMm.DecimalPlaces = 3;
            this.numericUpDownZMinToZeroMm.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownZMinToZeroMm.Location = new System.Drawing.Point(15, 222);
            this.numericUpDownZMinToZeroMm.Name = "numericUpDownZMinToZeroMm";
            this.numericUpDownZMinToZeroMm.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownZMinToZeroMm.TabIndex = 2;
            this.numericUpDownZMinToZeroMm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownZMinToZeroMm_MouseUp);
            // 
            // numericUpDownZMaxToZeroMm
            // 
            this.numericUpDownZMaxToZeroMm.DecimalPlaces = 3;
            this.numericUpDownZMaxToZeroMm.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownZMaxToZeroMm.Location = new System.Drawing.Point(222, 220);
            this.numericUpDownZMaxToZeroMm.Name = "numericUpDownZMaxToZeroMm";
            this.numericUpDownZMaxToZeroMm.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownZMaxToZeroMm.TabIndex = 3;
            this.numericUpDownZMaxToZeroMm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownZMaxToZeroMm_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "display range start (blue)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "display range end (red)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(152, 222);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "mm";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(362, 222);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "mm";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 197);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(148, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "relative distance to zero plane";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(343, 342);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // trackBarRangeEnd
            // 
            this.trackBarRangeEnd.Location = new System.Drawing.Point(15, 149);
            this.trackBarRangeEnd.Name = "trackBarRangeEnd";
            this.trackBarRangeEnd.Size = new System.Drawing.Size(343, 45);
            this.trackBarRangeEnd.TabIndex = 1;
            this.trackBarRangeEnd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarRangeEnd_MouseUp);
            // 
            // checkBoxUseAbsoluteDStartDEnd
            // 
            this.checkBoxUseAbsoluteDStartDEnd.AutoSize = true;
            this.checkBoxUseAbsoluteDStartDEnd.Location = new System.Drawing.Point(15, 13);
            this.checkBoxUseAbsoluteDStartDEnd.Name = "checkBoxUseAbsoluteDStartDEnd";
            this.checkBoxUseAbsoluteDStartDEnd.Size = new System.Drawing.Size(254, 17);
            this.checkBoxUseAbsoluteDStartDEnd.TabIndex = 8;
            this.checkBoxUseAbsoluteDStartDEnd.Text = "Use absolute value independent on chosen ROI";
            this.checkBoxUseAbsoluteDStartDEnd.UseVisualStyleBackColor = true;
            this.checkBoxUseAbsoluteDStartDEnd.CheckedChanged += new System.EventHandler(this.checkBoxUseAbsoluteDStartDEnd_CheckedChanged);
            this.checkBoxUseAbsoluteDStartDEnd.Click += new System.EventHandler(this.checkBoxUseAbsoluteDStartDEnd_Click);
            // 
            // groupBoxPcmPara
            // 
            this.groupBoxPcmPara.Controls.Add(this.trackBarRangeEnd);
            this.groupBoxPcmPara.Controls.Add(this.trackBarRangeStart);
            this.groupBoxPcmPara.Controls.Add(this.numericUpDownZMinToZeroMm);
            this.groupBoxPcmPara.Controls.Add(this.label5);
            this.groupBoxPcmPara.Controls.Add(this.numericUpDownZMaxToZeroMm);
            this.groupBoxPcmPara.Controls.Add(this.label4);
            this.groupBoxPcmPara.Controls.Add(this.label1);
            this.groupBoxPcmPara.Controls.Add(this.label3);
            this.groupBoxPcmPara.Controls.Add(this.label2);
            this.groupBoxPcmPara.Location = new System.Drawing.Point(15, 46);
            this.groupBoxPcmPara.Name = "groupBoxPcmPara";
            this.groupBoxPcmPara.Size = new System.Drawing.Size(403, 281);
            this.groupBoxPcmPara.TabIndex = 9;
            this.groupBoxPcmPara.TabStop = false;
            this.groupBoxPcmPara.Text = "Pseudo-color map visualization";
            // 
            // colorMapControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 383);
            this.Controls.Add(this.groupBoxPcmPara);
            this.Controls.Add(this.checkBoxUseAbsoluteDStartDEnd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.BtnApply);
            this.Name = "colorMapControl";
            this.Text = "Pseudo-color Map Display Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRangeStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZMinToZeroMm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZMaxToZeroMm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRangeEnd)).EndInit();
            this.groupBoxPcmPara.ResumeLayout(false);
            this.groupBoxPcmPara.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BtnApply;
        private System.Windows.Forms.TrackBar trackBarRangeStart;
        private System.Windows.Forms.NumericUpDown numericUpDownZMinToZeroMm;
        private System.Windows.Forms.NumericUpDown numericUpDownZMaxToZeroMm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TrackBar trackBarRangeEnd;
        private System.Windows.Forms.CheckBox checkBoxUseAbsoluteDStartDEnd;
        private System.Windows.Forms.GroupBox groupBoxPcmPara;
        private System.Windows.Forms.ToolTip toolTipColorMapControl;
    }
}
