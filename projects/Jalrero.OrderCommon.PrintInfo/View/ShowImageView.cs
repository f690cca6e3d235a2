// Written from its caller (PrintInfoService.PrintAgain): shows the preview that the print component sends back (a base64 image).
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.PrintInfo.View
{
    /// <summary>
    /// 打印预览
    /// </summary>
    public class ShowImageView : XtraForm
    {
        private PictureBox _picture = new PictureBox() { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        public ShowImageView()
        {
            this.Text = "打印预览";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(600, 800);
            this.Controls.Add(_picture);
        }

        /// <summary>
        /// 显示预览内容
        /// </summary>
        /// <param name="viewContent">base64 编码的预览图片</param>
        public void InitalView(string viewContent)
        {
            try
            {
                _picture.Image = Image.FromStream(new MemoryStream(Convert.FromBase64String(viewContent)));
            }
            catch (Exception ex)
            {
                Log.WriteLog("预览内容无法显示：" + ex);
            }
        }
    }
}
