// Written from its callers (the missing base of every tool page); namespace Renrafen.ToolBox.Tool.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 工具界面基类：每个工具（系统工具和下载的工具）一个，放在主窗体的工具页中
    /// Base of every tool page: the shell creates one per opened tool, sets its code, caption
    /// and arguments, then calls InitialTool and OpenTool; the tool shows its current view in it
    /// through DisplayView.
    /// </summary>
    public abstract class ToolViewBase : UserControl
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 工具名称（工具页标题）
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// 打开工具时的参数
        /// </summary>
        public string[] Args { get; set; }

        /// <summary>
        /// 工具图标
        /// </summary>
        public Image Img { get; set; }

        /// <summary>
        /// 是否允许同一编码的工具以不同参数打开多个工具页
        /// </summary>
        public bool AllowSameCode { get; set; }

        /// <summary>
        /// 初始化工具
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">工具需要更新的基础数据类型</param>
        public abstract void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList);

        /// <summary>
        /// 打开工具
        /// </summary>
        public abstract void OpenTool();

        /// <summary>
        /// 关闭工具
        /// </summary>
        /// <param name="beforeAppExit">是否在程序关闭时调用</param>
        /// <param name="cancelClose">为true时取消关闭</param>
        /// <param name="parms">参数</param>
        public abstract void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms);

        /// <summary>
        /// 在工具页中显示视图，取代当前显示的视图（被取代的视图不释放，可再次显示）
        /// Shows the view in the tool page in place of the one shown so far; the replaced view is
        /// only detached, so it can be shown again.
        /// </summary>
        /// <param name="view">视图</param>
        public void DisplayView(UserControl view)
        {
            if (view == null || this.GetCurrentDisplayView() == view)
            {
                return;
            }
            this.SuspendLayout();
            this.Controls.Clear();
            view.Dock = DockStyle.Fill;
            this.Controls.Add(view);
            this.ResumeLayout();
            view.Show();
            LayoutToolStrips(view);
        }

        /// <summary>
        /// Lays out again the tool strips of a view being shown. Under Mono a view's tool strip first lays out at its designed width, before
        /// the view's font scaling widens it: an item that does not fit goes to the strip's overflow, and when the widened strip takes it back
        /// the overflow lays it out once more as it leaves, so it keeps the overflow's place (the strip's start, drawn over the first item,
        /// which keeps the clicks there). A strip of fixed size lays out again only when it is resized, so it is laid out here.
        /// </summary>
        private static void LayoutToolStrips(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is ToolStrip)
                {
                    child.PerformLayout();
                }
                LayoutToolStrips(child);
            }
        }

        /// <summary>
        /// 当前显示的视图；未显示视图时为null
        /// </summary>
        public UserControl GetCurrentDisplayView()
        {
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                UserControl view = this.Controls[i] as UserControl;
                if (view != null)
                {
                    return view;
                }
            }
            return null;
        }
    }
}
