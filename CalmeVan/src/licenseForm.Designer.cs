namespace CalmeVan
{
    partial class licenseForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(licenseForm));
            this.Btn_licInfoOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label_licType = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label_licNo = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label_licValidUntil = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label_licSerNo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.infoLabel2 = new System.Windows.Forms.Label();
            this.label_extraInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Btn_licInfoOK
            // 
            this.Btn_licInfoOK.Location = new System.Drawing.Point(117, 136);
            this.Btn_licInfoOK.Name = "Btn_licInfoOK";
            this.Btn_licInfoOK.Size = new System.Drawing.Size(108, 36);
            this.Btn_licInfoOK.TabIndex = 0;
            this.Btn_licInfoOK.Text = "OK";
            this.Btn_licInfoOK.UseVisualStyleBackColor = true;
            this.Btn_licInfoOK.Click += new System.EventHandler(this.Btn_licInfoOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(114, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "License Type: ";
            // 
            // label_licType
            // 
            this.label_licType.AutoSize = true;
            this.label_licType.Location = new System.Drawing.Point(225, 20);
            this.label_licType.Name = "label_licType";
            this.label_licType.Size = new System.Drawing.Size(35, 13);
            this.label_licType.TabIndex = 1;
            this.label_licType.Text = "label1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(114, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "License Count: ";
            // 
            // label_licNo
            // 
            this.label_licNo.AutoSize = true;
            this.label_licNo.Location = new System.Drawing.Point(225, 42);
            this.label_licNo.Name = "label_licNo";
            this.label_licNo.Size = new System.Drawing.Size(35, 13);
            this.label_licNo.TabIndex = 1;
            this.label_licNo.Text = "label1";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(114, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Expiration Date: ";
            // 
            // label_licValidUntil
            // 
            this.label_licValidUntil.AutoSize = true;
            this.label_licValidUntil.Location = new System.Drawing.Point(225, 65);
            this.label_licValidUntil.Name = "label_licValidUntil";
            this.label_licValidUntil.Size = new System.Drawing.Size(35, 13);
            this.label_licValidUntil.TabIndex = 1;
            this.label_licValidUntil.Text = "label1";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(114, 87);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Serial-No.:";
            // 
            // label_licSerNo
            // 
            this.label_licSerNo.AutoSize = true;
            this.label_licSerNo.Location = new System.Drawing.Point(225, 88);
            this.label_licSerNo.Name = "label_licSerNo";
            this.label_licSerNo.Size = new System.Drawing.Size(35, 13);
            this.label_licSerNo.TabIndex = 1;
            this.label_licSerNo.Text = "label1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::CalmeVan.Properties.Resources.chroma;
            this.pictureBox1.InitialImage = global::CalmeVan.Properties.Resources.chroma;
            this.pictureBox1.Location = new System.Drawing.Point(7, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(89, 75);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // infoLabel2
            // 
            this.infoLabel2.AutoSize = true;
            this.infoLabel2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.infoLabel2.Location = new System.Drawing.Point(114, 184);
            this.infoLabel2.Name = "infoLabel2";
            this.infoLabel2.Size = new System.Drawing.Size(145, 13);
            this.infoLabel2.TabIndex = 5;
            this.infoLabel2.Text = "http://www.lanvovio.example";
            this.infoLabel2.Click += new System.EventHandler(this.infoLabel2_Click);
            // 
            // label_extraInfo
            // 
            this.label_extraInfo.AutoSize = true;
            this.label_extraInfo.Location = new System.Drawing.Point(114, 110);
            this.label_extraInfo.Name = "label_extraInfo";
            this.label_extraInfo.Size = new System.Drawing.Size(0, 13);
            this.label_extraInfo.TabIndex = 6;
            // 
            // licenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 206);
            this.Controls.Add(this.label_extraInfo);
            this.Controls.Add(this.infoLabel2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label_licValidUntil);
            this.Controls.Add(this.label_licSerNo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label_licNo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label_licType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Btn_licInfoOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "licenseForm";
            this.Text = "License Information";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button Btn_licInfoOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_licType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label_licNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label_licValidUntil;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label_licSerNo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label infoLabel2;
        private System.Windows.Forms.Label label_extraInfo;
    }
}
