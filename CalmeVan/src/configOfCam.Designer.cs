namespace CalmeVan
{
    partial class configOfCam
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(configOfCam));
            this.btn_cfgOfCam_close = new System.Windows.Forms.Button();
            this.btn_cfgOfCam_autoDetect = new System.Windows.Forms.Button();
            this.grpBx_cfgOfCam = new System.Windows.Forms.GroupBox();
            this.label_cfgOfCam_connectionDescription_res = new System.Windows.Forms.Label();
            this.label_cfgOfCam_connectionType_res = new System.Windows.Forms.Label();
            this.label_cfgOfCam_camType_res = new System.Windows.Forms.Label();
            this.label_cfgOfCam_SN_res = new System.Windows.Forms.Label();
            this.label_cfgOfCam_CPNo_res = new System.Windows.Forms.Label();
            this.label_cfgOfCam_firmwareVer_res = new System.Windows.Forms.Label();
            this.label_cfgOfCam_portNo_res = new System.Windows.Forms.Label();
            this.label_cfgOfCam_connectionDescription = new System.Windows.Forms.Label();
            this.label_cfgOfCam_connectionType = new System.Windows.Forms.Label();
            this.label_cfgOfCam_camType = new System.Windows.Forms.Label();
            this.label_CfgOfCam_SN = new System.Windows.Forms.Label();
            this.label_cfgOfCam_CPNo = new System.Windows.Forms.Label();
            this.label_cfgOfCam_firmwareVer = new System.Windows.Forms.Label();
            this.label_cfgOfCam_PortNo = new System.Windows.Forms.Label();
            this.comboBox_cfgOfCam = new System.Windows.Forms.ComboBox();
            this.label_cfgOfCam_serialno = new System.Windows.Forms.Label();
            this.btn_cfgOfCam_execute = new System.Windows.Forms.Button();
            this.label_exec_res = new System.Windows.Forms.Label();
            this.grpBx_exec_res = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBox_useCL = new System.Windows.Forms.CheckBox();
            this.checkBox_useRS232 = new System.Windows.Forms.CheckBox();
            this.grpBx_detectConnection = new System.Windows.Forms.GroupBox();
            this.grpBx_cfgOfCam.SuspendLayout();
            this.grpBx_exec_res.SuspendLayout();
            this.grpBx_detectConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_cfgOfCam_close
            // 
            this.btn_cfgOfCam_close.Location = new System.Drawing.Point(309, 476);
            this.btn_cfgOfCam_close.Name = "btn_cfgOfCam_close";
            this.btn_cfgOfCam_close.Size = new System.Drawing.Size(159, 23);
            this.btn_cfgOfCam_close.TabIndex = 0;
            this.btn_cfgOfCam_close.Text = "Close";
            this.btn_cfgOfCam_close.UseVisualStyleBackColor = true;
            this.btn_cfgOfCam_close.Click += new System.EventHandler(this.btn_cfgToCam_close_Click);
            // 
            // btn_cfgOfCam_autoDetect
            // 
            this.btn_cfgOfCam_autoDetect.Location = new System.Drawing.Point(11, 24);
            this.btn_cfgOfCam_autoDetect.Name = "btn_cfgOfCam_autoDetect";
            this.btn_cfgOfCam_autoDetect.Size = new System.Drawing.Size(187, 23);
            this.btn_cfgOfCam_autoDetect.TabIndex = 1;
            this.btn_cfgOfCam_autoDetect.Text = "Search for Connected Cameras";
            this.btn_cfgOfCam_autoDetect.UseVisualStyleBackColor = true;
            this.btn_cfgOfCam_autoDetect.Click += new System.EventHandler(this.btn_cfgToCam_autoDetect_Click);
            // 
            // grpBx_cfgOfCam
            // 
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_connectionDescription_res);
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_connectionType_res);
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_camType_res);
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_SN_res);
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_CPNo_res);
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_firmwareVer_res);
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_portNo_res);
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_connectionDescription);
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_connectionType);
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_camType);
            this.grpBx_cfgOfCam.Controls.Add(this.label_CfgOfCam_SN);
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_CPNo);
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_firmwareVer);
            this.grpBx_cfgOfCam.Controls.Add(this.label_cfgOfCam_PortNo);
            this.grpBx_cfgOfCam.Location = new System.Drawing.Point(26, 158);
            this.grpBx_cfgOfCam.Name = "grpBx_cfgOfCam";
            this.grpBx_cfgOfCam.Size = new System.Drawing.Size(444, 185);
            this.grpBx_cfgOfCam.TabIndex = 3;
            this.grpBx_cfgOfCam.TabStop = false;
            this.grpBx_cfgOfCam.Text = "Camera Information";
            // 
            // label_cfgOfCam_connectionDescription_res
            // 
            this.label_cfgOfCam_connectionDescription_res.AutoSize = true;
            this.label_cfgOfCam_connectionDescription_res.Location = new System.Drawing.Point(223, 69);
            this.label_cfgOfCam_connectionDescription_res.Name = "label_cfgOfCam_connectionDescription_res";
            this.label_cfgOfCam_connectionDescription_res.Size = new System.Drawing.Size(13, 13);
            this.label_cfgOfCam_connectionDescription_res.TabIndex = 4;
            this.label_cfgOfCam_connectionDescription_res.Text = "0";
            // 
            // label_cfgOfCam_connectionType_res
            // 
            this.label_cfgOfCam_connectionType_res.AutoSize = true;
            this.label_cfgOfCam_connectionType_res.Location = new System.Drawing.Point(223, 92);
            this.label_cfgOfCam_connectionType_res.Name = "label_cfgOfCam_connectionType_res";
            this.label_cfgOfCam_connectionType_res.Size = new System.Drawing.Size(13, 13);
            this.label_cfgOfCam_connectionType_res.TabIndex = 4;
            this.label_cfgOfCam_connectionType_res.Text = "0";
            // 
            // label_cfgOfCam_camType_res
            // 
            this.label_cfgOfCam_camType_res.AutoSize = true;
            this.label_cfgOfCam_camType_res.Location = new System.Drawing.Point(223, 137);
            this.label_cfgOfCam_camType_res.Name = "label_cfgOfCam_camType_res";
            this.label_cfgOfCam_camType_res.Size = new System.Drawing.Size(13, 13);
            this.label_cfgOfCam_camType_res.TabIndex = 4;
            this.label_cfgOfCam_camType_res.Text = "0";
            // 
            // label_cfgOfCam_SN_res
            // 
            this.label_cfgOfCam_SN_res.AutoSize = true;
            this.label_cfgOfCam_SN_res.Location = new System.Drawing.Point(223, 48);
            this.label_cfgOfCam_SN_res.Name = "label_cfgOfCam_SN_res";
            this.label_cfgOfCam_SN_res.Size = new System.Drawing.Size(13, 13);
            this.label_cfgOfCam_SN_res.TabIndex = 4;
            this.label_cfgOfCam_SN_res.Text = "0";
            // 
            // label_cfgOfCam_CPNo_res
            // 
            this.label_cfgOfCam_CPNo_res.AutoSize = true;
            this.label_cfgOfCam_CPNo_res.Location = new System.Drawing.Point(223, 27);
            this.label_cfgOfCam_CPNo_res.Name = "label_cfgOfCam_CPNo_res";
            this.label_cfgOfCam_CPNo_res.Size = new System.Drawing.Size(13, 13);
            this.label_cfgOfCam_CPNo_res.TabIndex = 4;
            this.label_cfgOfCam_CPNo_res.Text = "0";
            // 
            // label_cfgOfCam_firmwareVer_res
            // 
            this.label_cfgOfCam_firmwareVer_res.AutoSize = true;
            this.label_cfgOfCam_firmwareVer_res.Location = new System.Drawing.Point(223, 160);
            this.label_cfgOfCam_firmwareVer_res.Name = "label_cfgOfCam_firmwareVer_res";
            this.label_cfgOfCam_firmwareVer_res.Size = new System.Drawing.Size(13, 13);
            this.label_cfgOfCam_firmwareVer_res.TabIndex = 4;
            this.label_cfgOfCam_firmwareVer_res.Text = "0";
            // 
            // label_cfgOfCam_portNo_res
            // 
            this.label_cfgOfCam_portNo_res.AutoSize = true;
            this.label_cfgOfCam_portNo_res.Location = new System.Drawing.Point(223, 115);
            this.label_cfgOfCam_portNo_res.Name = "label_cfgOfCam_portNo_res";
            this.label_cfgOfCam_portNo_res.Size = new System.Drawing.Size(13, 13);
            this.label_cfgOfCam_portNo_res.TabIndex = 4;
            this.label_cfgOfCam_portNo_res.Text = "0";
            // 
            // label_cfgOfCam_connectionDescription
            // 
            this.label_cfgOfCam_connectionDescription.AutoSize = true;
            this.label_cfgOfCam_connectionDescription.Location = new System.Drawing.Point(16, 69);
            this.label_cfgOfCam_connectionDescription.Name = "label_cfgOfCam_connectionDescription";
            this.label_cfgOfCam_connectionDescription.Size = new System.Drawing.Size(120, 13);
            this.label_cfgOfCam_connectionDescription.TabIndex = 3;
            this.label_cfgOfCam_connectionDescription.Text = "Connection Description:";
            // 
            // label_cfgOfCam_connectionType
            // 
            this.label_cfgOfCam_connectionType.AutoSize = true;
            this.label_cfgOfCam_connectionType.Location = new System.Drawing.Point(16, 92);
            this.label_cfgOfCam_connectionType.Name = "label_cfgOfCam_connectionType";
            this.label_cfgOfCam_connectionType.Size = new System.Drawing.Size(91, 13);
            this.label_cfgOfCam_connectionType.TabIndex = 3;
            this.label_cfgOfCam_connectionType.Text = "Connection Type:";
            // 
            // label_cfgOfCam_camType
            // 
            this.label_cfgOfCam_camType.AutoSize = true;
            this.label_cfgOfCam_camType.Location = new System.Drawing.Point(16, 137);
            this.label_cfgOfCam_camType.Name = "label_cfgOfCam_camType";
            this.label_cfgOfCam_camType.Size = new System.Drawing.Size(73, 13);
            this.label_cfgOfCam_camType.TabIndex = 3;
            this.label_cfgOfCam_camType.Text = "Camera Type:";
            // 
            // label_CfgOfCam_SN
            // 
            this.label_CfgOfCam_SN.AutoSize = true;
            this.label_CfgOfCam_SN.Location = new System.Drawing.Point(16, 48);
            this.label_CfgOfCam_SN.Name = "label_CfgOfCam_SN";
            this.label_CfgOfCam_SN.Size = new System.Drawing.Size(76, 13);
            this.label_CfgOfCam_SN.TabIndex = 3;
            this.label_CfgOfCam_SN.Text = "Serial Number:";
            // 
            // label_cfgOfCam_CPNo
            // 
            this.label_cfgOfCam_CPNo.AutoSize = true;
            this.label_cfgOfCam_CPNo.Location = new System.Drawing.Point(16, 27);
            this.label_cfgOfCam_CPNo.Name = "label_cfgOfCam_CPNo";
            this.label_cfgOfCam_CPNo.Size = new System.Drawing.Size(74, 13);
            this.label_cfgOfCam_CPNo.TabIndex = 3;
            this.label_cfgOfCam_CPNo.Text = "Product Type:";
            // 
            // label_cfgOfCam_firmwareVer
            // 
            this.label_cfgOfCam_firmwareVer.AutoSize = true;
            this.label_cfgOfCam_firmwareVer.Location = new System.Drawing.Point(16, 160);
            this.label_cfgOfCam_firmwareVer.Name = "label_cfgOfCam_firmwareVer";
            this.label_cfgOfCam_firmwareVer.Size = new System.Drawing.Size(90, 13);
            this.label_cfgOfCam_firmwareVer.TabIndex = 3;
            this.label_cfgOfCam_firmwareVer.Text = "Firmware Version:";
            // 
            // label_cfgOfCam_PortNo
            // 
            this.label_cfgOfCam_PortNo.AutoSize = true;
            this.label_cfgOfCam_PortNo.Location = new System.Drawing.Point(16, 115);
            this.label_cfgOfCam_PortNo.Name = "label_cfgOfCam_PortNo";
            this.label_cfgOfCam_PortNo.Size = new System.Drawing.Size(49, 13);
            this.label_cfgOfCam_PortNo.TabIndex = 3;
            this.label_cfgOfCam_PortNo.Text = "Port-No.:";
            // 
            // comboBox_cfgOfCam
            // 
            this.comboBox_cfgOfCam.FormattingEnabled = true;
            this.comboBox_cfgOfCam.Location = new System.Drawing.Point(26, 50);
            this.comboBox_cfgOfCam.Name = "comboBox_cfgOfCam";
            this.comboBox_cfgOfCam.Size = new System.Drawing.Size(442, 21);
            this.comboBox_cfgOfCam.TabIndex = 0;
            this.comboBox_cfgOfCam.SelectedIndexChanged += new System.EventHandler(this.comboBox_cfgToCam_SelectedIndexChanged);
            this.comboBox_cfgOfCam.Enter += new System.EventHandler(this.comboBox_cfgOfCam_Enter);
            this.comboBox_cfgOfCam.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.forbidComboBox_KeyPress);
            // 
            // label_cfgOfCam_serialno
            // 
            this.label_cfgOfCam_serialno.AutoSize = true;
            this.label_cfgOfCam_serialno.Location = new System.Drawing.Point(23, 23);
            this.label_cfgOfCam_serialno.Name = "label_cfgOfCam_serialno";
            this.label_cfgOfCam_serialno.Size = new System.Drawing.Size(133, 13);
            this.label_cfgOfCam_serialno.TabIndex = 2;
            this.label_cfgOfCam_serialno.Text = "Select Camera Connection";
            // 
            // btn_cfgOfCam_execute
            // 
            this.btn_cfgOfCam_execute.Location = new System.Drawing.Point(131, 476);
            this.btn_cfgOfCam_execute.Name = "btn_cfgOfCam_execute";
            this.btn_cfgOfCam_execute.Size = new System.Drawing.Size(159, 23);
            this.btn_cfgOfCam_execute.TabIndex = 0;
            this.btn_cfgOfCam_execute.Text = "Execute";
            this.btn_cfgOfCam_execute.UseVisualStyleBackColor = true;
            this.btn_cfgOfCam_execute.Click += new System.EventHandler(this.btn_cfgOfCam_execute_Click);
            // 
            // label_exec_res
            // 
            this.label_exec_res.Location = new System.Drawing.Point(14, 22);
            this.label_exec_res.Name = "label_exec_res";
            this.label_exec_res.Size = new System.Drawing.Size(415, 57);
            this.label_exec_res.TabIndex = 2;
            this.label_exec_res.Text = "0";
            // 
            // grpBx_exec_res
            // 
            this.grpBx_exec_res.Controls.Add(this.label_exec_res);
            this.grpBx_exec_res.Location = new System.Drawing.Point(26, 358);
            this.grpBx_exec_res.Name = "grpBx_exec_res";
            this.grpBx_exec_res.Size = new System.Drawing.Size(442, 92);
            this.grpBx_exec_res.TabIndex = 4;
            this.grpBx_exec_res.TabStop = false;
            this.grpBx_exec_res.Text = "Execution Result";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // checkBox_useCL
            // 
            this.checkBox_useCL.AutoSize = true;
            this.checkBox_useCL.Checked = true;
            this.checkBox_useCL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_useCL.Location = new System.Drawing.Point(224, 28);
            this.checkBox_useCL.Name = "checkBox_useCL";
            this.checkBox_useCL.Size = new System.Drawing.Size(85, 17);
            this.checkBox_useCL.TabIndex = 5;
            this.checkBox_useCL.Text = "Camera Link";
            this.checkBox_useCL.UseVisualStyleBackColor = true;
            // 
            // checkBox_useRS232
            // 
            this.checkBox_useRS232.AutoSize = true;
            this.checkBox_useRS232.Location = new System.Drawing.Point(315, 28);
            this.checkBox_useRS232.Name = "checkBox_useRS232";
            this.checkBox_useRS232.Size = new System.Drawing.Size(59, 17);
            this.checkBox_useRS232.TabIndex = 5;
            this.checkBox_useRS232.Text = "RS232";
            this.checkBox_useRS232.UseVisualStyleBackColor = true;
            // 
            // grpBx_detectConnection
            // 
            this.grpBx_detectConnection.Controls.Add(this.checkBox_useCL);
            this.grpBx_detectConnection.Controls.Add(this.checkBox_useRS232);
            this.grpBx_detectConnection.Controls.Add(this.btn_cfgOfCam_autoDetect);
            this.grpBx_detectConnection.Location = new System.Drawing.Point(26, 82);
            this.grpBx_detectConnection.Name = "grpBx_detectConnection";
            this.grpBx_detectConnection.Size = new System.Drawing.Size(442, 65);
            this.grpBx_detectConnection.TabIndex = 6;
            this.grpBx_detectConnection.TabStop = false;
            this.grpBx_detectConnection.Text = "Connection";
            // 
            // configOfCam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(491, 516);
            this.Controls.Add(this.grpBx_detectConnection);
            this.Controls.Add(this.grpBx_exec_res);
            this.Controls.Add(this.grpBx_cfgOfCam);
            this.Controls.Add(this.btn_cfgOfCam_close);
            this.Controls.Add(this.btn_cfgOfCam_execute);
            this.Controls.Add(this.label_cfgOfCam_serialno);
            this.Controls.Add(this.comboBox_cfgOfCam);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "configOfCam";
            this.Text = "Load/Save Config from/to Camera";
            this.grpBx_cfgOfCam.ResumeLayout(false);
            this.grpBx_cfgOfCam.PerformLayout();
            this.grpBx_exec_res.ResumeLayout(false);
            this.grpBx_detectConnection.ResumeLayout(false);
            this.grpBx_detectConnection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_cfgOfCam_close;
        private System.Windows.Forms.Button btn_cfgOfCam_autoDetect;
        private System.Windows.Forms.GroupBox grpBx_cfgOfCam;
        private System.Windows.Forms.ComboBox comboBox_cfgOfCam;
        private System.Windows.Forms.Label label_cfgOfCam_serialno;
        private System.Windows.Forms.Label label_cfgOfCam_camType_res;
        private System.Windows.Forms.Label label_cfgOfCam_portNo_res;
        private System.Windows.Forms.Label label_cfgOfCam_camType;
        private System.Windows.Forms.Label label_cfgOfCam_PortNo;
        private System.Windows.Forms.Label label_cfgOfCam_connectionDescription_res;
        private System.Windows.Forms.Label label_cfgOfCam_connectionDescription;
        private System.Windows.Forms.Label label_cfgOfCam_firmwareVer_res;
        private System.Windows.Forms.Label label_cfgOfCam_firmwareVer;
        private System.Windows.Forms.Label label_cfgOfCam_CPNo_res;
        private System.Windows.Forms.Label label_cfgOfCam_CPNo;
        private System.Windows.Forms.Button btn_cfgOfCam_execute;
        private System.Windows.Forms.Label label_exec_res;
        private System.Windows.Forms.GroupBox grpBx_exec_res;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label_cfgOfCam_connectionType_res;
        private System.Windows.Forms.Label label_cfgOfCam_connectionType;
        private System.Windows.Forms.Label label_cfgOfCam_SN_res;
        private System.Windows.Forms.Label label_CfgOfCam_SN;
        private System.Windows.Forms.CheckBox checkBox_useCL;
        private System.Windows.Forms.CheckBox checkBox_useRS232;
        private System.Windows.Forms.GroupBox grpBx_detectConnection;
    }
}
