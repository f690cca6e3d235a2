/*
 * Offers a choice after an unfinished earlier check: continue handling its results or start over.
 * ShowMessage fills in the last check time and the duplicate count. ShowView puts the control into
 * the shared tool view only when one exists. Both buttons forward to the presenter, which must be
 * set first.
 */
using System;
using System.Windows.Forms;
using jalrero.RepeatItem.Common;
using jalrero.RepeatItem.IPresenter;
using DevExpress.XtraEditors;

namespace jalrero.RepeatItem.View
{
    /// <summary>
    /// 操作提示，继续或者重新检测
    /// </summary>
    public partial class OpreationMessageView : UserControl
    {
        public OpreationMessageView()
        {
            InitializeComponent();
        }



        /// <summary>
        /// 选店业务处理器
        /// </summary>
        public IChooseShopPresenter  ChooseShopPresenter
        {
            get;
            set;
        }
        
        /// <summary>
        /// 显示本对象
        /// </summary>
        public void ShowView()
        {
            Renrafen.ToolBox.Tool.ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }
        /// <summary>
        /// 检测后显示检测信息
        /// </summary>
        /// <param name="latestCheckTime">检测时间</param>
        /// <param name="count">检测到的记录条数</param>
        public void ShowMessage(string latestCheckTime, int count)
        {
            // For example, time "T" and count 5 give "上次检测时间(T),总检测出5条重复商品。目前尚未处理完毕。".
            this.lblCheckMessage.Text = "上次检测时间(" + latestCheckTime + "),总检测出" +
                count.ToString() + "条重复商品。目前尚未处理完毕。";

        }
        
        /// <summary>
        /// 重新开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReStart_Click(object sender, EventArgs e)
        {
            DialogResult dres = XtraMessageBox.Show("重新检测时，将丢失当前未处理完的检测结果。您是否确定要重新开始检测？", 
                "操作提示", MessageBoxButtons.OKCancel);
            // Only OK restarts; Cancel, or closing the box, keeps the current results.
            if (dres == DialogResult.OK)
            {
                ChooseShopPresenter.OnRestart();
            }
        }

        /// <summary>
        /// 继续处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            // Continues without asking for confirmation.
            ChooseShopPresenter.OnContinue();
        }

    }
}
