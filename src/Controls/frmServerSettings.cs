using System;
using System.Windows.Forms;

namespace SOLRINIX.Bases.Controls
{
    public partial class frmServerSettings : BaseForm
    {
        public frmServerSettings()
        {
            InitializeComponent();
            IniCSServer.LoadServerFile();
            txtLocalIP.Text = IniCSServer.ServerHost;
            txtChatPort.Text = IniCSServer.MsgPort;
            txtReaderPort.Text = IniCSServer.ReaderPort;
            // Shows twice the stored value, so a stored 15 appears as 30.
            txtCollectionDelay.Text = (IniCSServer.CollectionDelay * 2).ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            IniCSServer.ServerHost = txtLocalIP.Text;
            IniCSServer.MsgPort = txtChatPort.Text;
            IniCSServer.ReaderPort = txtReaderPort.Text;
            // Halved with integer division, so 31 saves as 15. Empty or non-numeric text throws
            // here, before SaveServerFile runs.
            IniCSServer.CollectionDelay = Convert.ToInt32(txtCollectionDelay.Text.Trim()) / 2;
            IniCSServer.SaveServerFile();
            MessageBox.Show("参数更改,请重启软件!");
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
