/*
 * Hosts a caller-supplied product-list control inside the result step's panel, keeps the task it
 * belongs to and routes both buttons to the presenter. The presenter must be set before the list
 * is shown, because the tool lookup reads its ToolCode. The next-step button sends the stored
 * task, which stays null until ShowTmallProductResultList has run.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.View
{
    public partial class UploadTmallProductResultView : XtraUserControl
    {
        private IUploadTmallProductResultPresenter _uploadTmallProductResultPresenter = null;

        private ITmallProductCompleteCheckPresenter _tmallProductCompleteCheckPresenter = null;

        private Sp_task _spTask = null;

        public UploadTmallProductResultView()
        {
            InitializeComponent();
        }

        public IUploadTmallProductResultPresenter UploadTmallProductResultPresenter
        {
            get { return _uploadTmallProductResultPresenter; }
            set { _uploadTmallProductResultPresenter = value; }
        }

        /// <summary>
        /// The task is stored even when the control is null; in that case the panel and the
        /// displayed view stay as they were.
        /// </summary>
        public void ShowTmallProductResultList(UserControl ShowTmallProductResultView, Sp_task spTask)
        {
            this._spTask = spTask;
            if (ShowTmallProductResultView != null)
            {
                plShowTmallProductList.Controls.Clear();
                //将显示商品列表的控件添加到面板上
                ShowTmallProductResultView.Dock = DockStyle.Fill;
                plShowTmallProductList.Controls.Add(ShowTmallProductResultView);
                // The hosting tool view is looked up by the presenter's tool code. This control is
                // put on display only when such a view exists.
                Renrafen.ToolBox.Tool.ToolViewBase toolView = UploadItemStep.Common.ToolInfo.GetToolView(this.UploadTmallProductResultPresenter.ToolCode);
                if (toolView != null)
                {
                    toolView.DisplayView(this);
                }
            }
        }

        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user answers Yes to the confirmation.
            if (DevExpress.XtraEditors.XtraMessageBox.Show("回到首页时，当前进度会自动保存，下次可继续操作。\n您确定要返回首页吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this._uploadTmallProductResultPresenter.GoHomePage();
            }
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            this.UploadTmallProductResultPresenter.UploadTmallProduct(this._spTask,false);
        }
    }
}
