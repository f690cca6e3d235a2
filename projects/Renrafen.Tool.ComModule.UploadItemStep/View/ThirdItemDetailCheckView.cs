/*
 * Third-step page of the upload flow, which shows an item-detail list inside its panel and offers
 * next-step and back-to-home buttons. ShowItemList stores the task and puts the given list control
 * into the panel. It then looks up the tool's view by the presenter's ToolCode and asks it to
 * display this page. The buttons hand the stored task or the home request back to the presenter.
 */
using System;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom;
namespace Renrafen.Tool.ComModule.UploadItemStep.View
{
    public partial class ThirdItemDetailCheckView : XtraUserControl, IViewStop
    {
        private IThirdItemDetailCheckPrensenter _thirdItemDetailCheckPrensenter = null;
        /// <summary>
        /// Stored by ShowItemList and passed to OnNext, so the next button works on the task from
        /// the last ShowItemList call.
        /// </summary>
        private Sp_task _spTask = null;
        public ThirdItemDetailCheckView()
        {
            InitializeComponent();
        }
        public IThirdItemDetailCheckPrensenter ThirdItemDetailCheckPrensenter
        {
            get
            {
                return _thirdItemDetailCheckPrensenter;
            }
            set
            {
                _thirdItemDetailCheckPrensenter = value;
            }
        }
        /// <summary>
        /// 显示商品详情检测列表。
        /// </summary>
        /// <param name="ShowItemListView"></param>
        /// <param name="SpTask"></param>
        public void ShowItemList(UserControl ShowItemListView, Sp_task spTask)
        {
            // The task is stored even when no list control is given; in that case the panel and
            // the displayed page stay as they were.
            _spTask = spTask;
            if (ShowItemListView != null)
            {
                // Clearing first leaves exactly one list control in the panel.
                plShowItemList.Controls.Clear();
                ShowItemListView.Dock = DockStyle.Fill;
                plShowItemList.Controls.Add(ShowItemListView);
                // Needs the presenter to be set and its ToolCode to be registered in ToolInfo; for
                // an unregistered code the lookup gives null and the page is not shown.
                Renrafen.ToolBox.Tool.ToolViewBase toolView = Renrafen.Tool.ComModule.UploadItemStep.Common.ToolInfo.GetToolView(_thirdItemDetailCheckPrensenter.ToolCode);
                if (toolView != null)
                {
                    toolView.DisplayView(this);
                }
            }
        }
        /// <summary>
        /// 检测下一个步骤。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            _thirdItemDetailCheckPrensenter.OnNext(_spTask);
        }
        /// <summary>
        /// 返回首页。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            // Only an explicit Yes returns home; No leaves the page open.
            if (XtraMessageBox.Show("回到首页时，当前进度会自动保存，下次可继续操作。\n您确定要返回首页吗？", "提示",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _thirdItemDetailCheckPrensenter.GoHomePage();
            }
        }

        #region IViewStop 成员

        /// <summary>
        /// Passes the stop request to the presenter with no confirmation.
        /// </summary>
        public void Stop()
        {
            _thirdItemDetailCheckPrensenter.Stop();
        }

        #endregion
    }
}
