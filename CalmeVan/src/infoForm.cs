using System;
using System.Windows.Forms;

namespace CalmeVan
{
    public partial class infoForm : Form
    {
        public infoForm(string _productVersion, string _fileVersion)
        {
            InitializeComponent();

            label_productVersion.Text = _productVersion;
            label_fileVersion.Text = _fileVersion;
        }

        private void btn_infoOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
