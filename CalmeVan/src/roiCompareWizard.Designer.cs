namespace CalmeVan
{
    partial class roiCompareWizard
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_formRoi = new System.Windows.Forms.Label();
            this.radioButton_square = new System.Windows.Forms.RadioButton();
            this.radioButton_circle = new System.Windows.Forms.RadioButton();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_apply = new System.Windows.Forms.Button();
            this.lbl_roiSize = new System.Windows.Forms.Label();
            this.comboBox_roiSize = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_formRoi
            // 
            this.lbl_formRoi.AutoSize = true;
            this.lbl_formRoi.Location = new System.Drawing.Point(25, 26);
            this.lbl_formRoi.Name = "lbl_formRoi";
            this.lbl_formRoi.Size = new System.Drawing.Size(74, 13);
            this.lbl_formRoi.TabIndex = 0;
            this.lbl_formRoi.Text = "Shape of area";
            // 
            // radioButton_square
            // 
            this.radioButton_square.AutoSize = true;
            this.radioButton_square.Location = new System.Drawing.Point(28, 58);
            this.radioButton_square.Name = "radioButton_square";
            this.radioButton_square.Size = new System.Drawing.Size(59, 17);
            this.radioButton_square.TabIndex = 1;
            this.radioButton_square.TabStop = true;
            this.radioButton_square.Text = "Square";
            this.radioButton_square.UseVisualStyleBackColor = true;
            // 
            // radioButton_circle
            // 
            this.radioButton_circle.AutoSize = true;
            this.radioButton_circle.Location = new System.Drawing.Point(160, 58);
            this.radioButton_circle.Name = "radioButton_circle";
            this.radioButton_circle.Size = new System.Drawing.Size(51, 17);
            this.radioButton_circle.TabIndex = 1;
            this.radioButton_circle.TabStop = true;
            this.radioButton_circle.Text = "Circle";
            this.radioButton_circle.UseVisualStyleBackColor = true;
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(28, 236);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(100, 23);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_apply
            // 
            this.btn_apply.Location = new System.Drawing.Point(160, 236);
            this.btn_apply.Name = "btn_apply";
            this.btn_apply.Size = new System.Drawing.Size(100, 23);
            this.btn_apply.TabIndex = 2;
            this.btn_apply.Text = "Apply";
            this.btn_apply.UseVisualStyleBackColor = true;
            this.btn_apply.Click += new System.EventHandler(this.btn_apply_Click);
            // 
            // lbl_roiSize
            // 
            this.lbl_roiSize.AutoSize = true;
            this.lbl_roiSize.Location = new System.Drawing.Point(28, 107);
            this.lbl_roiSize.Name = "lbl_roiSize";
            this.lbl_roiSize.Size = new System.Drawing.Size(93, 13);
            this.lbl_roiSize.TabIndex = 4;
            this.lbl_roiSize.Text = "Size of area (pixel)";
            // 
            // comboBox_roiSize
            // 
            this.comboBox_roiSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_roiSize.FormattingEnabled = true;
            this.comboBox_roiSize.Location = new System.Drawing.Point(160, 107);
            this.comboBox_roiSize.Name = "comboBox_roiSize";
            this.comboBox_roiSize.Size = new System.Drawing.Size(100, 21);
            this.comboBox_roiSize.TabIndex = 5;
            this.comboBox_roiSize.SelectedIndexChanged += new System.EventHandler(this.comboBox_roiSize_SelectedIndexChanged);
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(28, 137);
            this.trackBar1.Maximum = 99;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(232, 45);
            this.trackBar1.TabIndex = 6;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 183);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "1 x 1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(206, 183);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "199 x 199";
            // 
            // roiCompareWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 275);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.comboBox_roiSize);
            this.Controls.Add(this.lbl_roiSize);
            this.Controls.Add(this.btn_apply);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.radioButton_circle);
            this.Controls.Add(this.radioButton_square);
            this.Controls.Add(this.lbl_formRoi);
            this.Name = "roiCompareWizard";
            this.Text = "Area Compare Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_formRoi;
        private System.Windows.Forms.RadioButton radioButton_square;
        private System.Windows.Forms.RadioButton radioButton_circle;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_apply;
        private System.Windows.Forms.Label lbl_roiSize;
        private System.Windows.Forms.ComboBox comboBox_roiSize;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
