/*
 * A fixed-size dialog built entirely in code, with a message line, a server address box, and OK
 * and Cancel buttons whose DialogResult closes the form when it is shown with ShowDialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GeoSigma.SigmaDrawerUtil
{
    /// <summary>
    /// 许可服务器地址设置对话框
    /// </summary>
    public class FrmLicenseServerConfig : Form
    {
        private readonly Label lblMessage = new Label();
        private readonly TextBox txtUrl = new TextBox();

        public FrmLicenseServerConfig()
        {
            Text = "许可服务";
            ClientSize = new Size(420, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;

            lblMessage.SetBounds(12, 12, 396, 36);
            var lblUrl = new Label { Text = "服务器地址：", AutoSize = true, Location = new Point(12, 58) };
            txtUrl.SetBounds(100, 55, 308, 23);
            var btnOk = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(252, 92) };
            var btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(333, 92) };
            // These make Enter act as OK and Escape act as Cancel.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblMessage, lblUrl, txtUrl, btnOk, btnCancel });
        }

        public string Url
        {
            // The address is trimmed of surrounding whitespace when read; the setter stores the
            // text unchanged.
            get => txtUrl.Text.Trim();
            set => txtUrl.Text = value;
        }

        public string Message
        {
            set => lblMessage.Text = value;
        }
    }
}
