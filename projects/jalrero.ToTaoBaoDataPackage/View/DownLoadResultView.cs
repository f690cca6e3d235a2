using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.IPresenter;

namespace jalrero.ToTaoBaoDataPackage.View
{
    /// <summary>
    /// 下载结果界面：显示所下载商品的列表（商品列表模块的界面），在那里审核图片、导出数据包
    /// </summary>
    public class DownLoadResultView : XtraUserControl
    {
        /// <summary>
        /// 下载结果Presenter
        /// </summary>
        public IDownLoadResultPresenter DownLoadResultPresenter { get; set; }

        /// <summary>
        /// 在工具界面中显示本界面，其中放商品列表模块的界面
        /// </summary>
        /// <param name="itemListView">商品列表界面</param>
        public void ShowView(UserControl itemListView)
        {
            this.Controls.Clear();
            if (itemListView != null)
            {
                itemListView.Dock = DockStyle.Fill;
                this.Controls.Add(itemListView);
            }
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }
    }
}
