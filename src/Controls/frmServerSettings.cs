/*
 * A dialog that loads the server settings file, shows the host, two ports and the data storage
 * delay for editing, and on OK writes them back and saves the file.
 */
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
            txtCollectionDelay.Text = IniCSServer.CollectionDelay.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The delay is stored in seconds, as typed. Empty or non-numeric text in a port or the
            // delay saves nothing and keeps the dialog open.
            int delay, port;
            // Both ports parse into the same variable only as a check; the untrimmed text, not the
            // number, is what gets stored, and the host is stored without any check.
            if (!int.TryParse(txtChatPort.Text.Trim(), out port) || !int.TryParse(txtReaderPort.Text.Trim(), out port) || !int.TryParse(txtCollectionDelay.Text.Trim(), out delay))
            {
                MessageBox.Show("端口和数据存储间隔(秒)须为数字!");
                return;
            }
            IniCSServer.ServerHost = txtLocalIP.Text;
            IniCSServer.MsgPort = txtChatPort.Text;
            IniCSServer.ReaderPort = txtReaderPort.Text;
            IniCSServer.CollectionDelay = delay;
            IniCSServer.SaveServerFile();
            MessageBox.Show("参数更改,请重启软件!");
            // Setting DialogResult closes the form when it is shown with ShowDialog; the Cancel
            // button does the same with DialogResult.Cancel.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
