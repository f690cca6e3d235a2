// The template preview window whose page type and JD flag ShipAppendService.GetJDURL sets (no part holds it).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class ShowImageView : XtraForm
    {
        /// <summary>面单联数 (firstPage, secondPage, ...)</summary>
        public string pageType;

        /// <summary>是否京东模板</summary>
        public bool isJd;

        public ShowImageView()
        {
            this.Text = "面单预览";
            this.ClientSize = new Size(400, 600);
            this.Controls.Add(new PictureBox { Name = "picImage", Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom });
        }
    }
}
