// Renrafen.Tool.ComModule.UploadTmallItemStep.View.TmallProductCompleteCheckView: the first step of the Tmall upload (product conversion, check
// and upload lists of the ItemCheck / ShowItemList modules, shown in turn; 下一步 uploads the products), which no part holds; written from its presenter's calls after
// UploadTmallProductResultView.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.View
{
    public class TmallProductCompleteCheckView : XtraUserControl
    {
        private readonly Panel plShowTmallProductList = new Panel();
        private readonly SimpleButton btnHome = new SimpleButton();
        private readonly SimpleButton btnNext = new SimpleButton();
        private Sp_task _spTask;

        public TmallProductCompleteCheckView()
        {
            btnHome.Text = "回到首页";
            btnHome.Size = new System.Drawing.Size(100, 25);
            btnHome.Location = new System.Drawing.Point(10, 8);
            btnHome.Click += new EventHandler(btnHome_Click);
            btnNext.Text = "下一步";
            btnNext.Size = new System.Drawing.Size(100, 25);
            btnNext.Location = new System.Drawing.Point(120, 8);
            btnNext.Click += new EventHandler(btnNext_Click);
            Panel top = new Panel { Dock = DockStyle.Top, Height = 40 };
            top.Controls.Add(btnHome);
            top.Controls.Add(btnNext);
            plShowTmallProductList.Dock = DockStyle.Fill;
            this.Controls.Add(plShowTmallProductList);
            this.Controls.Add(top);
        }

        public ITmallProductCompleteCheckPresenter TmallProductCompleteCheckPresenter { get; set; }

        /// <summary>
        /// 在面板上显示所给的列表（转换、检查、上传），并在工具页上显示本视图
        /// </summary>
        public void ShowTmallProductList(UserControl displayView, Sp_task spTask)
        {
            if (displayView == null)
            {
                return;
            }
            _spTask = spTask;
            plShowTmallProductList.Controls.Clear();
            displayView.Dock = DockStyle.Fill;
            plShowTmallProductList.Controls.Add(displayView);
            Renrafen.ToolBox.Tool.ToolViewBase toolView = ToolInfo.GetToolView(this.TmallProductCompleteCheckPresenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 下一步：上传任务的天猫产品（产品不完整时留在列表上并提示）
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.TmallProductCompleteCheckPresenter.UploadTmallProduct(_spTask, true);
        }

        private void btnHome_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("回到首页时，当前进度会自动保存，下次可继续操作。\n您确定要返回首页吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.TmallProductCompleteCheckPresenter.GoHomePage();
            }
        }
    }
}
