using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 主窗口隐藏的“测试”按钮打开的窗口（正常运行时按钮不显示）
    /// </summary>
    internal class TestForm : XtraForm
    {
        public TestForm()
        {
            this.Text = "测试";
            this.ClientSize = new Size(400, 300);
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
