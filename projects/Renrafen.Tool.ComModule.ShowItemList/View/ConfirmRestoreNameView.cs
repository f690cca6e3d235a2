/*
 * Confirmation control for restoring item names. The OK button calls the presenter's RestoreStart
 * and the Cancel button calls its Cancle. The handlers use NameRestorePresenter without a null
 * check, so it must be assigned before either button is clicked.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    public partial class ConfirmRestoreNameView : XtraUserControl
    {
        #region 字段
        /// <summary>
        /// 名称还原
        /// </summary>
        private INameRestorePresent _nameRestorePresenter = null;
        #endregion

        #region Components
        public ConfirmRestoreNameView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 名称还原
        /// </summary>
        public INameRestorePresent NameRestorePresenter
        {
            get { return _nameRestorePresenter; }
            set { _nameRestorePresenter = value; }
        }
        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The presenter drives the whole restore, and this control holds no state of its own.
            NameRestorePresenter.RestoreStart();
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            NameRestorePresenter.Cancle();
        }
    }
}
