using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.BatchEdit.Common;
using jalrero.BatchEdit.IPresenter;

namespace jalrero.BatchEdit.View
{
    /// <summary>
    /// 第三步：在商品列表（公共商品列表模块的界面）中批量修改下载的商品，然后提交修改
    /// </summary>
    public class ThirdStepEditItemView : XtraUserControl
    {
        private readonly PanelControl _plItemList = new PanelControl();
        private readonly PanelControl _plButtons = new PanelControl();
        private readonly SimpleButton _btnHome = new SimpleButton();
        private readonly SimpleButton _btnUpload = new SimpleButton();

        /// <summary>
        /// 第三步的Presenter
        /// </summary>
        public IThirdStepEditItemPresenter ThirdStepEditItemPresenter { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ThirdStepEditItemView()
        {
            _btnHome.Text = "返回首页";
            _btnHome.Location = new System.Drawing.Point(10, 8);
            _btnHome.Click += new EventHandler(btnHome_Click);
            _btnUpload.Text = "提交修改";
            _btnUpload.Location = new System.Drawing.Point(100, 8);
            _btnUpload.Click += new EventHandler(btnUpload_Click);
            _plButtons.Dock = DockStyle.Bottom;
            _plButtons.Height = 40;
            _plButtons.Controls.Add(_btnHome);
            _plButtons.Controls.Add(_btnUpload);
            _plItemList.Dock = DockStyle.Fill;
            this.Controls.Add(_plItemList);
            this.Controls.Add(_plButtons);
        }

        /// <summary>
        /// 在工具界面中显示本界面，内嵌商品列表界面
        /// </summary>
        public void ShowView(UserControl itemListView)
        {
            _plItemList.Controls.Clear();
            if (itemListView != null)
            {
                itemListView.Dock = DockStyle.Fill;
                _plItemList.Controls.Add(itemListView);
            }
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        private void btnHome_Click(object sender, EventArgs e)
        {
            this.ThirdStepEditItemPresenter.GoHomePage();
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (this.ThirdStepEditItemPresenter.GetItemUpload().Count == 0)
            {
                XtraMessageBox.Show("没有需要提交修改的商品！");
                return;
            }
            this.ThirdStepEditItemPresenter.StartUpload();
        }
    }
}
