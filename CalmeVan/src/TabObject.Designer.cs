namespace CalmeVan
{
    partial class TabObject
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxBitmapResult = new System.Windows.Forms.PictureBox();
            this.hScrollBarTabpage = new System.Windows.Forms.HScrollBar();
            this.vScrollBarTabpage = new System.Windows.Forms.VScrollBar();
            this.pictureBoxPsceudoScalar = new System.Windows.Forms.PictureBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBitmapResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPsceudoScalar)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxBitmapResult
            // 
            this.pictureBoxBitmapResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxBitmapResult.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBitmapResult.Name = "pictureBoxBitmapResult";
            this.pictureBoxBitmapResult.Size = new System.Drawing.Size(1270, 868);
            this.pictureBoxBitmapResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxBitmapResult.TabIndex = 0;
            this.pictureBoxBitmapResult.TabStop = false;
            this.pictureBoxBitmapResult.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBitmapResult_MouseClick);
            this.pictureBoxBitmapResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBitmapResult_MouseDown);
            this.pictureBoxBitmapResult.MouseHover += new System.EventHandler(this.pictureBoxBitmapResult_MouseHover);
            this.pictureBoxBitmapResult.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBitmapResult_MouseMove);
            this.pictureBoxBitmapResult.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBitmapResult_MouseUp);
            // 
            // hScrollBarTabpage
            // 
            this.hScrollBarTabpage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBarTabpage.Location = new System.Drawing.Point(0, 848);
            this.hScrollBarTabpage.Name = "hScrollBarTabpage";
            this.hScrollBarTabpage.Size = new System.Drawing.Size(1270, 20);
            this.hScrollBarTabpage.TabIndex = 0;
            this.hScrollBarTabpage.Visible = false;
            this.hScrollBarTabpage.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarTabpage_Scroll);
            this.hScrollBarTabpage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TabObject_KeyUp);
            // 
            // vScrollBarTabpage
            // 
            this.vScrollBarTabpage.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBarTabpage.Location = new System.Drawing.Point(1250, 0);
            this.vScrollBarTabpage.Name = "vScrollBarTabpage";
            this.vScrollBarTabpage.Size = new System.Drawing.Size(20, 848);
            this.vScrollBarTabpage.TabIndex = 0;
            this.vScrollBarTabpage.Visible = false;
            this.vScrollBarTabpage.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBarTabpage_Scroll);
            this.vScrollBarTabpage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TabObject_KeyUp);
            // 
            // pictureBoxPsceudoScalar
            // 
            this.pictureBoxPsceudoScalar.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBoxPsceudoScalar.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxPsceudoScalar.Name = "pictureBoxPsceudoScalar";
            this.pictureBoxPsceudoScalar.Size = new System.Drawing.Size(100, 256);
            this.pictureBoxPsceudoScalar.TabIndex = 3;
            this.pictureBoxPsceudoScalar.TabStop = false;
            this.pictureBoxPsceudoScalar.Visible = false;
            this.pictureBoxPsceudoScalar.Click += new System.EventHandler(this.pictureBoxPsceudoScalar_Click);
            this.pictureBoxPsceudoScalar.DoubleClick += new System.EventHandler(this.pictureBoxPsceudoScalar_DoubleClick);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.Enabled = false;
            this.richTextBox1.Location = new System.Drawing.Point(1074, 747);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(196, 121);
            this.richTextBox1.TabIndex = 4;
            this.richTextBox1.Text = "";
            this.richTextBox1.Visible = false;
            // 
            // TabObject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.pictureBoxPsceudoScalar);
            this.Controls.Add(this.vScrollBarTabpage);
            this.Controls.Add(this.hScrollBarTabpage);
            this.Controls.Add(this.pictureBoxBitmapResult);
            this.Name = "TabObject";
            this.Size = new System.Drawing.Size(1270, 868);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TabObject_KeyUp);
            this.Resize += new System.EventHandler(this.TabObject_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBitmapResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPsceudoScalar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxBitmapResult;
        private System.Windows.Forms.HScrollBar hScrollBarTabpage;
        private System.Windows.Forms.VScrollBar vScrollBarTabpage;
        private System.Windows.Forms.PictureBox pictureBoxPsceudoScalar;
        private System.Windows.Forms.RichTextBox richTextBox1;
    }
}
