namespace CalmeVan
{
   partial class calibVerificationForm
   {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(calibVerificationForm));
         this.groupBox_curCfgForCalibVer = new System.Windows.Forms.GroupBox();
         this.textBox_curCalibPath = new System.Windows.Forms.TextBox();
         this.textBox_curCfgPath = new System.Windows.Forms.TextBox();
         this.btn_loadCfgForCalibVer = new System.Windows.Forms.Button();
         this.btn_usingCurCfg = new System.Windows.Forms.Button();
         this.groupBox_loadRawImgs = new System.Windows.Forms.GroupBox();
         this.pictureBox_rawImgB_calibVer = new System.Windows.Forms.PictureBox();
         this.pictureBox_rawImgA_calibVer = new System.Windows.Forms.PictureBox();
         this.btn_loadRawImg = new System.Windows.Forms.Button();
         this.btn_cancelVer = new System.Windows.Forms.Button();
         this.btn_startVer = new System.Windows.Forms.Button();
         this.groupBox_camInfo = new System.Windows.Forms.GroupBox();
         this.label_numCams = new System.Windows.Forms.Label();
         this.label_camType = new System.Windows.Forms.Label();
         this.label_serialno = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.toolTip_verifyCalib = new System.Windows.Forms.ToolTip(this.components);
         this.groupBox_curCfgForCalibVer.SuspendLayout();
         this.groupBox_loadRawImgs.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox_rawImgB_calibVer)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox_rawImgA_calibVer)).BeginInit();
         this.groupBox_camInfo.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupBox_curCfgForCalibVer
         // 
         this.groupBox_curCfgForCalibVer.Controls.Add(this.textBox_curCalibPath);
         this.groupBox_curCfgForCalibVer.Controls.Add(this.textBox_curCfgPath);
         this.groupBox_curCfgForCalibVer.Controls.Add(this.btn_loadCfgForCalibVer);
         this.groupBox_curCfgForCalibVer.Controls.Add(this.btn_usingCurCfg);
         this.groupBox_curCfgForCalibVer.Location = new System.Drawing.Point(21, 12);
         this.groupBox_curCfgForCalibVer.Name = "groupBox_curCfgForCalibVer";
         this.groupBox_curCfgForCalibVer.Size = new System.Drawing.Size(431, 130);
         this.groupBox_curCfgForCalibVer.TabIndex = 0;
         this.groupBox_curCfgForCalibVer.TabStop = false;
         this.groupBox_curCfgForCalibVer.Text = "Current Config and Calibration File";
         // 
         // textBox_curCalibPath
         // 
         this.textBox_curCalibPath.Location = new System.Drawing.Point(18, 45);
         this.textBox_curCalibPath.Name = "textBox_curCalibPath";
         this.textBox_curCalibPath.Size = new System.Drawing.Size(392, 20);
         this.textBox_curCalibPath.TabIndex = 1;
         // 
         // textBox_curCfgPath
         // 
         this.textBox_curCfgPath.Location = new System.Drawing.Point(18, 19);
         this.textBox_curCfgPath.Name = "textBox_curCfgPath";
         this.textBox_curCfgPath.Size = new System.Drawing.Size(392, 20);
         this.textBox_curCfgPath.TabIndex = 0;
         // 
         // btn_loadCfgForCalibVer
         // 
         this.btn_loadCfgForCalibVer.Location = new System.Drawing.Point(18, 87);
         this.btn_loadCfgForCalibVer.Name = "btn_loadCfgForCalibVer";
         this.btn_loadCfgForCalibVer.Size = new System.Drawing.Size(179, 24);
         this.btn_loadCfgForCalibVer.TabIndex = 3;
         this.btn_loadCfgForCalibVer.Text = "Load Other Config File";
         this.btn_loadCfgForCalibVer.UseVisualStyleBackColor = true;
         this.btn_loadCfgForCalibVer.Click += new System.EventHandler(this.btn_loadCfgForCalibVer_Click);
         // 
         // btn_usingCurCfg
         // 
         this.btn_usingCurCfg.Location = new System.Drawing.Point(231, 87);
         this.btn_usingCurCfg.Name = "btn_usingCurCfg";
         this.btn_usingCurCfg.Size = new System.Drawing.Size(179, 24);
         this.btn_usingCurCfg.TabIndex = 2;
         this.btn_usingCurCfg.Text = "Use Current Config File";
         this.btn_usingCurCfg.UseVisualStyleBackColor = true;
         this.btn_usingCurCfg.Visible = false;
         this.btn_usingCurCfg.Click += new System.EventHandler(this.btn_usingCurCfg_Click);
         // 
         // groupBox_loadRawImgs
         // 
         this.groupBox_loadRawImgs.Controls.Add(this.pictureBox_rawImgB_calibVer);
         this.groupBox_loadRawImgs.Controls.Add(this.pictureBox_rawImgA_calibVer);
         this.groupBox_loadRawImgs.Controls.Add(this.btn_loadRawImg);
         this.groupBox_loadRawImgs.Location = new System.Drawing.Point(21, 239);
         this.groupBox_loadRawImgs.Name = "groupBox_loadRawImgs";
         this.groupBox_loadRawImgs.Size = new System.Drawing.Size(431, 271);
         this.groupBox_loadRawImgs.TabIndex = 1;
         this.groupBox_loadRawImgs.TabStop = false;
         this.groupBox_loadRawImgs.Text = "Raw Image(s) For Calibration Verification";
         // 
         // pictureBox_rawImgB_calibVer
         // 
         this.pictureBox_rawImgB_calibVer.Location = new System.Drawing.Point(231, 35);
         this.pictureBox_rawImgB_calibVer.Name = "pictureBox_rawImgB_calibVer";
         this.pictureBox_rawImgB_calibVer.Size = new System.Drawing.Size(179, 182);
         this.pictureBox_rawImgB_calibVer.TabIndex = 1;
         this.pictureBox_rawImgB_calibVer.TabStop = false;
         // 
         // pictureBox_rawImgA_calibVer
         // 
         this.pictureBox_rawImgA_calibVer.Location = new System.Drawing.Point(18, 35);
         this.pictureBox_rawImgA_calibVer.Name = "pictureBox_rawImgA_calibVer";
         this.pictureBox_rawImgA_calibVer.Size = new System.Drawing.Size(179, 182);
         this.pictureBox_rawImgA_calibVer.TabIndex = 1;
         this.pictureBox_rawImgA_calibVer.TabStop = false;
         // 
         // btn_loadRawImg
         // 
         this.btn_loadRawImg.Location = new System.Drawing.Point(18, 232);
         this.btn_loadRawImg.Name = "btn_loadRawImg";
         this.btn_loadRawImg.Size = new System.Drawing.Size(179, 24);
         this.btn_loadRawImg.TabIndex = 0;
         this.btn_loadRawImg.Text = "Load Raw Image(s)";
         this.btn_loadRawImg.UseVisualStyleBackColor = true;
         this.btn_loadRawImg.Click += new System.EventHandler(this.btn_loadRawImg_Click);
         // 
         // btn_cancelVer
         // 
         this.btn_cancelVer.Location = new System.Drawing.Point(248, 528);
         this.btn_cancelVer.Name = "btn_cancelVer";
         this.btn_cancelVer.Size = new System.Drawing.Size(179, 24);
         this.btn_cancelVer.TabIndex = 3;
         this.btn_cancelVer.Text = "Cancel";
         this.btn_cancelVer.UseVisualStyleBackColor = true;
         this.btn_cancelVer.Click += new System.EventHandler(this.btn_cancelVer_Click);
         // 
         // btn_startVer
         // 
         this.btn_startVer.Location = new System.Drawing.Point(39, 528);
         this.btn_startVer.Name = "btn_startVer";
         this.btn_startVer.Size = new System.Drawing.Size(179, 24);
         this.btn_startVer.TabIndex = 2;
         this.btn_startVer.Text = "Start Verification";
         this.btn_startVer.UseVisualStyleBackColor = true;
         this.btn_startVer.Click += new System.EventHandler(this.btn_startVer_Click);
         // 
         // groupBox_camInfo
         // 
         this.groupBox_camInfo.Controls.Add(this.label_numCams);
         this.groupBox_camInfo.Controls.Add(this.label_camType);
         this.groupBox_camInfo.Controls.Add(this.label_serialno);
         this.groupBox_camInfo.Controls.Add(this.label3);
         this.groupBox_camInfo.Controls.Add(this.label2);
         this.groupBox_camInfo.Controls.Add(this.label1);
         this.groupBox_camInfo.Location = new System.Drawing.Point(21, 151);
         this.groupBox_camInfo.Name = "groupBox_camInfo";
         this.groupBox_camInfo.Size = new System.Drawing.Size(431, 78);
         this.groupBox_camInfo.TabIndex = 10;
         this.groupBox_camInfo.TabStop = false;
         this.groupBox_camInfo.Text = "3DPIXA Information";
         // 
         // label_numCams
         // 
         this.label_numCams.AutoSize = true;
         this.label_numCams.Location = new System.Drawing.Point(285, 26);
         this.label_numCams.Name = "label_numCams";
         this.label_numCams.Size = new System.Drawing.Size(13, 13);
         this.label_numCams.TabIndex = 3;
         this.label_numCams.Text = "0";
         // 
         // label_camType
         // 
         this.label_camType.AutoSize = true;
         this.label_camType.Location = new System.Drawing.Point(97, 51);
         this.label_camType.Name = "label_camType";
         this.label_camType.Size = new System.Drawing.Size(13, 13);
         this.label_camType.TabIndex = 3;
         this.label_camType.Text = "0";
         // 
         // label_serialno
         // 
         this.label_serialno.AutoSize = true;
         this.label_serialno.Location = new System.Drawing.Point(97, 27);
         this.label_serialno.Name = "label_serialno";
         this.label_serialno.Size = new System.Drawing.Size(13, 13);
         this.label_serialno.TabIndex = 3;
         this.label_serialno.Text = "0";
         // 
         // label3
         // 
         this.label3.AutoSize = true;
         this.label3.Location = new System.Drawing.Point(231, 26);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(46, 13);
         this.label3.TabIndex = 2;
         this.label3.Text = "Sensor: ";
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(15, 50);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(37, 13);
         this.label2.TabIndex = 1;
         this.label2.Text = "Type: ";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(15, 26);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(76, 13);
         this.label1.TabIndex = 0;
         this.label1.Text = "Serial Number:";
         // 
         // toolTip_verifyCalib
         // 
         this.toolTip_verifyCalib.AutoPopDelay = 30000;
         this.toolTip_verifyCalib.InitialDelay = 500;
         this.toolTip_verifyCalib.ReshowDelay = 100;
         // 
         // calibVerificationForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.ClientSize = new System.Drawing.Size(474, 568);
         this.Controls.Add(this.groupBox_camInfo);
         this.Controls.Add(this.btn_cancelVer);
         this.Controls.Add(this.btn_startVer);
         this.Controls.Add(this.groupBox_loadRawImgs);
         this.Controls.Add(this.groupBox_curCfgForCalibVer);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.Name = "calibVerificationForm";
         this.Text = "Verify Calibration";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalibrationVerifierWindow_FormClosing);
         this.groupBox_curCfgForCalibVer.ResumeLayout(false);
         this.groupBox_curCfgForCalibVer.PerformLayout();
         this.groupBox_loadRawImgs.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox_rawImgB_calibVer)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox_rawImgA_calibVer)).EndInit();
         this.groupBox_camInfo.ResumeLayout(false);
         this.groupBox_camInfo.PerformLayout();
         this.ResumeLayout(false);
      }

      private System.Windows.Forms.GroupBox groupBox_curCfgForCalibVer;
      private System.Windows.Forms.TextBox textBox_curCalibPath;
      private System.Windows.Forms.TextBox textBox_curCfgPath;
      private System.Windows.Forms.Button btn_loadCfgForCalibVer;
      private System.Windows.Forms.Button btn_usingCurCfg;
      private System.Windows.Forms.GroupBox groupBox_loadRawImgs;
      private System.Windows.Forms.PictureBox pictureBox_rawImgB_calibVer;
      private System.Windows.Forms.PictureBox pictureBox_rawImgA_calibVer;
      private System.Windows.Forms.Button btn_loadRawImg;
      private System.Windows.Forms.Button btn_cancelVer;
      private System.Windows.Forms.Button btn_startVer;
      private System.Windows.Forms.GroupBox groupBox_camInfo;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label_numCams;
      private System.Windows.Forms.Label label_camType;
      private System.Windows.Forms.Label label_serialno;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.ToolTip toolTip_verifyCalib;
   }
}
