/*
 * Progress panel for the duplicate-item check, with a progress bar and a cancel button placed to
 * its right. The presenter sets the bar's range and feeds progress into it. The cancel button and
 * the IViewStop.Stop method both call back into the presenter stored in
 * ItemRepeatedCheckBarPrensenter, which the presenter sets when it creates the view.
 */
using System;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom;
namespace Renrafen.Tool.ComModule.UploadItemStep.View
{
    /// <summary>
    /// C2C重复产品检测进度视图。
    /// </summary>
    public partial class ItemRepeatedCheckBarView : XtraUserControl,IViewStop
    {
        private IItemRepeatedCheckBarPrensenter _itemRepeatedCheckBarPrensenter = null;
        /// <summary>
        /// C2C重复产品检测进度视图。
        /// </summary>
        public ItemRepeatedCheckBarView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must be set before the cancel button or Stop is used, as both call through it.
        /// </summary>
        public IItemRepeatedCheckBarPrensenter ItemRepeatedCheckBarPrensenter
        {
            get
            {
                return _itemRepeatedCheckBarPrensenter;
            }
            set
            {
                _itemRepeatedCheckBarPrensenter = value;
            }
        }
        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // The presenter passes the item count as the maximum and 0 as the minimum.
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }
        /// <summary>
        /// 设置进度。
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
        }
        #region  事件方法
        /// <summary>
        /// 让取消按钮随进度条变化。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemRepeatedCheckBarView_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the cancel button 10 pixels right of the anchored progress bar whenever the
            // control resizes.
            btnCancle.Left = this.renrafenProgressBar.Left + renrafenProgressBar.Width + 10;
        }
        /// <summary>
        /// 用户主动取消检测。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // The second button, Cancel, is the default, so pressing Enter leaves the check
            // running.
            DialogResult confirm = XtraMessageBox.Show("您确定要停止检测吗？", "停止检测提示", MessageBoxButtons.OKCancel,
                                                       MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (confirm == DialogResult.OK)
            {
                _itemRepeatedCheckBarPrensenter.Stop();
            }
        }
        #endregion

        #region IViewStop 成员

        /// <summary>
        /// Stops without asking for confirmation, unlike the cancel button.
        /// </summary>
        public void Stop()
        {
            _itemRepeatedCheckBarPrensenter.Stop();
        }

        #endregion
    }
}
