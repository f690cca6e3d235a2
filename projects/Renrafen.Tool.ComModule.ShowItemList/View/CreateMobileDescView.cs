/*
 * Modal dialog that confirms generating mobile descriptions for selected items. ShowView stores
 * the item ids, row indexes and batch edit types, puts the count into the prompt and shows the
 * dialog. The continue button saves the checkbox state to user config and passes the stored lists
 * to the presenter's OnNext. The constructor reads the checkbox back from the same config key,
 * defaulting to "true". InitialProgress swaps the dialog's content for a progress control, and
 * CloseView closes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    public partial class CreateMobileDescView : XtraForm
    {
        public CreateMobileDescView()
        {
            InitializeComponent();
            //设置窗口图标
            this.Icon = ToolServer.ToolBoxIcon;
            //读取用户设置
            string checkValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "MobileDesc", "IsNewCreateMobileDesc", "true");
            // The stored string is converted back to a boolean, so the checkbox reopens in the
            // state last saved by btnContinue_Click.
            ckNotNewCreate.Checked = DataConvert.ToBoolean(checkValue);

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            //保存用户配置
            string checkValue = ckNotNewCreate.Checked.ToString();
            // The choice is saved before OnNext runs, so the next dialog starts with the same
            // state.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MobileDesc", "IsNewCreateMobileDesc", checkValue);

            // These lists come from the last ShowView call, so ShowView must run first.
            CreateMobileDescPresenter.OnNext(_itemIdList,_rowIndexList,_batchEditTypeList);
        }

        #region 字段
        /// <summary>
        /// 批量创建手机详情Presenter
        /// </summary>
        private ICreateMobileDescPresenter _createMobileDescPresenter = null;
        /// <summary>
        /// 批量创建手机详情Presenter属性
        /// </summary>
        public ICreateMobileDescPresenter CreateMobileDescPresenter
        {
            get { return _createMobileDescPresenter; }
            set { _createMobileDescPresenter = value; }
        }

        /// <summary>
        /// 商品Id集合
        /// </summary>
        private List<int> _itemIdList = null;

        /// <summary>
        /// 行号集合
        /// </summary>
        private List<int> _rowIndexList = null;

        private IList<int> _batchEditTypeList = null;
        #endregion


        /// <summary>
        /// 显示窗口
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="rowIndexList"></param>
        public void ShowView(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList)
        {
            _batchEditTypeList = batchEditTypeList;
            _itemIdList = itemIdList;
            _rowIndexList = rowIndexList;
            // itemIdList must not be null; for 3 ids the prompt shows 3.
            this.labelControl3.Text = "您确定要为选中的 " + itemIdList.Count.ToString() + " 条商品生成手机详情吗？";
            // ShowDialog blocks the caller until the dialog is closed.
            this.ShowDialog();
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="progressBarWithCancelView"></param>
        public void InitialProgress(UserControl progressBarWithCancelView)
        {
            // Every designer control, including both buttons, is removed, so afterwards the dialog
            // shows only the progress control.
            this.Controls.Clear();
            progressBarWithCancelView.Dock = DockStyle.Fill;
            this.Controls.Add(progressBarWithCancelView);
        }

        public void CloseView()
        {
            this.Close();
        }
    }
}
