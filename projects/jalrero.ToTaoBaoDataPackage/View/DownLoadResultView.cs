using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.IPresenter;

namespace jalrero.ToTaoBaoDataPackage.View
{
    /// <summary>
    /// 下载结果界面：显示所下载商品的列表（商品列表模块的界面），下一步审核图片、导出数据包
    /// </summary>
    public class DownLoadResultView : XtraUserControl
    {
        /// <summary>
        /// 下载结果Presenter
        /// </summary>
        public IDownLoadResultPresenter DownLoadResultPresenter { get; set; }

        private readonly Panel _plList = new Panel();

        /// <summary>
        /// 构造函数：上方是回到首页和下一步（审核图片、导出数据包），下面放商品列表
        /// </summary>
        public DownLoadResultView()
        {
            Panel plButtons = new Panel();
            plButtons.Dock = DockStyle.Top;
            plButtons.Height = 36;
            SimpleButton btnHome = new SimpleButton();
            btnHome.Text = "回到首页";
            btnHome.Location = new System.Drawing.Point(10, 6);
            btnHome.Click += (s, e) => DownLoadResultPresenter.GoHomePage();
            SimpleButton btnNext = new SimpleButton();
            btnNext.Text = "下一步：导出数据包";
            btnNext.Size = new System.Drawing.Size(140, 23);
            btnNext.Location = new System.Drawing.Point(110, 6);
            btnNext.Click += (s, e) => DownLoadResultPresenter.StartCheck();
            plButtons.Controls.Add(btnHome);
            plButtons.Controls.Add(btnNext);
            _plList.Dock = DockStyle.Fill;
            this.Controls.Add(_plList);
            this.Controls.Add(plButtons);
        }

        /// <summary>
        /// 在工具界面中显示本界面，其中放商品列表模块的界面
        /// </summary>
        /// <param name="itemListView">商品列表界面</param>
        public void ShowView(UserControl itemListView)
        {
            _plList.Controls.Clear();
            if (itemListView != null)
            {
                itemListView.Dock = DockStyle.Fill;
                _plList.Controls.Add(itemListView);
            }
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }
    }
}
