namespace CalmeVan
{
    partial class performanceDlg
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
            this.numericUpDown_iterations = new System.Windows.Forms.NumericUpDown();
            this.label_info = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label_linesPerSecVal = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label_durationVal = new System.Windows.Forms.Label();
            this.panel_buttons = new System.Windows.Forms.Panel();
            this.btn_options = new System.Windows.Forms.Button();
            this.btn_loadImgCompact = new System.Windows.Forms.Button();
            this.btn_loadImgDual = new System.Windows.Forms.Button();
            this.btn_loadConfig = new System.Windows.Forms.Button();
            this.btn_start = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_iterations)).BeginInit();
            this.panel_buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Iterations:";
            // 
            // numericUpDown_iterations
            // 
            this.numericUpDown_iterations.Location = new System.Drawing.Point(130, 13);
            this.numericUpDown_iterations.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_iterations.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDown_iterations.Name = "numericUpDown_iterations";
            this.numericUpDown_iterations.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_iterations.TabIndex = 1;
            this.numericUpDown_iterations.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label_info
            // 
            this.label_info.Location = new System.Drawing.Point(12, 45);
            this.label_info.Name = "label_info";
            this.label_info.Size = new System.Drawing.Size(360, 13);
            this.label_info.TabIndex = 2;
            this.label_info.Text = "Load a config and raw images, then start the test.";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 65);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(360, 23);
            this.progressBar.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Lines per second:";
            // 
            // label_linesPerSecVal
            // 
            this.label_linesPerSecVal.AutoSize = true;
            this.label_linesPerSecVal.Location = new System.Drawing.Point(130, 100);
            this.label_linesPerSecVal.Name = "label_linesPerSecVal";
            this.label_linesPerSecVal.Size = new System.Drawing.Size(0, 13);
            this.label_linesPerSecVal.TabIndex = 5;
            this.label_linesPerSecVal.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Duration [s]:";
            // 
            // label_durationVal
            // 
            this.label_durationVal.AutoSize = true;
            this.label_durationVal.Location = new System.Drawing.Point(130, 122);
            this.label_durationVal.Name = "label_durationVal";
            this.label_durationVal.Size = new System.Drawing.Size(0, 13);
            this.label_durationVal.TabIndex = 7;
            this.label_durationVal.Text = "";
            // 
            // panel_buttons
            // 
            this.panel_buttons.Controls.Add(this.btn_options);
            this.panel_buttons.Controls.Add(this.btn_loadImgCompact);
            this.panel_buttons.Controls.Add(this.btn_loadImgDual);
            this.panel_buttons.Controls.Add(this.btn_loadConfig);
            this.panel_buttons.Controls.Add(this.btn_start);
            this.panel_buttons.Controls.Add(this.btn_close);
            this.panel_buttons.Location = new System.Drawing.Point(0, 145);
            this.panel_buttons.Name = "panel_buttons";
            this.panel_buttons.Size = new System.Drawing.Size(384, 110);
            this.panel_buttons.TabIndex = 8;
            // 
            // btn_options
            // 
            this.btn_options.Location = new System.Drawing.Point(12, 5);
            this.btn_options.Name = "btn_options";
            this.btn_options.Size = new System.Drawing.Size(175, 30);
            this.btn_options.TabIndex = 0;
            this.btn_options.Text = "Options...";
            this.btn_options.UseVisualStyleBackColor = true;
            this.btn_options.Click += new System.EventHandler(this.btn_options_Click);
            // 
            // btn_loadConfig
            // 
            this.btn_loadConfig.Location = new System.Drawing.Point(197, 5);
            this.btn_loadConfig.Name = "btn_loadConfig";
            this.btn_loadConfig.Size = new System.Drawing.Size(175, 30);
            this.btn_loadConfig.TabIndex = 1;
            this.btn_loadConfig.Text = "Load config...";
            this.btn_loadConfig.UseVisualStyleBackColor = true;
            this.btn_loadConfig.Click += new System.EventHandler(this.btn_loadConfig_Click);
            // 
            // btn_loadImgCompact
            // 
            this.btn_loadImgCompact.Location = new System.Drawing.Point(12, 40);
            this.btn_loadImgCompact.Name = "btn_loadImgCompact";
            this.btn_loadImgCompact.Size = new System.Drawing.Size(175, 30);
            this.btn_loadImgCompact.TabIndex = 2;
            this.btn_loadImgCompact.Text = "Load compact raw image...";
            this.btn_loadImgCompact.UseVisualStyleBackColor = true;
            this.btn_loadImgCompact.Click += new System.EventHandler(this.btn_loadImgCompact_Click);
            // 
            // btn_loadImgDual
            // 
            this.btn_loadImgDual.Location = new System.Drawing.Point(197, 40);
            this.btn_loadImgDual.Name = "btn_loadImgDual";
            this.btn_loadImgDual.Size = new System.Drawing.Size(175, 30);
            this.btn_loadImgDual.TabIndex = 3;
            this.btn_loadImgDual.Text = "Load dual raw images...";
            this.btn_loadImgDual.UseVisualStyleBackColor = true;
            this.btn_loadImgDual.Click += new System.EventHandler(this.btn_loadImgDual_Click);
            // 
            // btn_start
            // 
            this.btn_start.Location = new System.Drawing.Point(12, 75);
            this.btn_start.Name = "btn_start";
            this.btn_start.Size = new System.Drawing.Size(175, 30);
            this.btn_start.TabIndex = 4;
            this.btn_start.Text = "Start";
            this.btn_start.UseVisualStyleBackColor = true;
            this.btn_start.Click += new System.EventHandler(this.btn_start_Click);
            // 
            // btn_close
            // 
            this.btn_close.Location = new System.Drawing.Point(197, 75);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(175, 30);
            this.btn_close.TabIndex = 5;
            this.btn_close.Text = "Close";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // performanceDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 260);
            this.Controls.Add(this.panel_buttons);
            this.Controls.Add(this.label_durationVal);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label_linesPerSecVal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label_info);
            this.Controls.Add(this.numericUpDown_iterations);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "performanceDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Performance Test";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_iterations)).EndInit();
            this.panel_buttons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDown_iterations;
        private System.Windows.Forms.Label label_info;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_linesPerSecVal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label_durationVal;
        private System.Windows.Forms.Panel panel_buttons;
        private System.Windows.Forms.Button btn_options;
        private System.Windows.Forms.Button btn_loadImgCompact;
        private System.Windows.Forms.Button btn_loadImgDual;
        private System.Windows.Forms.Button btn_loadConfig;
        private System.Windows.Forms.Button btn_start;
        private System.Windows.Forms.Button btn_close;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
    }
}
