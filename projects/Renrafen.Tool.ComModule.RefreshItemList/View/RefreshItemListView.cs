/*
 * Shows refresh progress in a user control and lets the user stop the refresh. A presenter is
 * assigned through the property after construction. It must be set before the cancel button is
 * confirmed or Stop is called, because both call its StopRefresh directly. Each progress update
 * re-initialises the bar from a view entity and then sets its current value. Any size change of
 * the control or of the bar re-runs the layout that keeps the cancel button just right of the bar
 * and vertically centred on it.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.Tool.ComModule.RefreshItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.RefreshItemList.View
{
    /// <summary>
    /// 刷新商品资料界面
    /// </summary>
    internal partial class RefreshItemListView : DevExpress.XtraEditors.XtraUserControl, IViewStop
    {
        #region 字段属性

        /// <summary>
        /// Null until the property setter runs. Nothing in this class assigns it otherwise.
        /// </summary>
        private IRefreshItemListPresenter _refreshItemListPresenter = null;

        /// <summary>
        /// 刷新商品资料处理类
        /// </summary>
        public IRefreshItemListPresenter RefreshItemListPresenter
        {
            set { _refreshItemListPresenter = value; }
            get { return _refreshItemListPresenter; }
        }

        #endregion

        #region 初始化

        /// <summary>
        /// 构始化
        /// </summary>
        public RefreshItemListView()
        {
            InitializeComponent();
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 进度视图初始化
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置当前进度
        /// </summary>
        public void SetCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            // Re-initialises the bar with minimum 0 on every update, so a changed maximum or task
            // text in the entity takes effect before the current value is applied.
            renrafenProgressBar.Initial(viewEntity.TaskInfo, viewEntity.MaxValue, 0);
            renrafenProgressBar.SetCurrentProgress(viewEntity.CurValue, viewEntity.ProgressInfo);
        }

        #endregion

        #region 事件处理

        /// <summary>
        /// 界面尺寸发生改变
        /// </summary>
        private void RefreshItemListView_SizeChanged(object sender, EventArgs e)
        {
            ChangeCancelUpdatePosition();
        }

        /// <summary>
        /// 终止刷新
        /// </summary>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Cancel is the default button, so only an explicit OK reaches the presenter.
            DialogResult result = XtraMessageBox.Show("您确定要停止刷新网店商品吗？",
                                                      "停止刷新提示",
                                                      MessageBoxButtons.OKCancel,
                                                      MessageBoxIcon.Asterisk,
                                                      MessageBoxDefaultButton.Button2);
            if (result == DialogResult.OK)
            {
                _refreshItemListPresenter.StopRefresh();
            }
        }

        /// <summary>
        /// 进度条尺寸发生改变
        /// </summary>
        private void renrafenProgressBar_SizeChanged(object sender, EventArgs e)
        {
            ChangeCancelUpdatePosition();
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 更改取消刷新位置
        /// </summary>
        private void ChangeCancelUpdatePosition()
        {
            // Example: a bar at Left 0 and Width 706 puts the button at x 706. With bar Top 72,
            // Height 74 and button Height 23, Top is 72 + 37 - 11 = 98 under integer division.
            btnCancelUpdate.Left = renrafenProgressBar.Left + renrafenProgressBar.Width;
            btnCancelUpdate.Top = renrafenProgressBar.Top + (renrafenProgressBar.Height / 2) - (btnCancelUpdate.Height / 2);
        }

        #endregion

        /// <summary>
        /// 停止刷新操作
        /// </summary>
        public void Stop()
        {
            // Stops immediately without the confirmation dialog that the cancel button shows.
            _refreshItemListPresenter.StopRefresh();
        }
    }
}
