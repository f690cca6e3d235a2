/*
 * Shows upload progress through InitialView and SetProgress. It forwards stop requests, from its
 * cancel button or from a host calling Stop, to the assigned presenter.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.ComModule.ItemCheck.View
{
    /// <summary>
    /// 商品自动上传任务处理界面
    /// </summary>
    internal partial class UploadTmallProductBarView : XtraUserControl, IViewStop
    {
        /// <summary>
        /// Assigned from outside through the property below, and both stop paths go through it.
        /// </summary>
        private IUploadTmallProductBarPresenter _uploadTmallProductBarPresenter = null;


        /// <summary>
        /// 构造方法
        /// </summary>
        public UploadTmallProductBarView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// UploadTmallProductBarPresenter
        /// </summary>
        public IUploadTmallProductBarPresenter UploadTmallProductBarPresenter
        {
            get
            {
                return _uploadTmallProductBarPresenter; 
            }
            set
            {
                _uploadTmallProductBarPresenter = value; 
            }
        }

        #region Initial
        /// <summary>
        /// 初始化页面控件
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }
        /// <summary>
        /// 设置当前进度
        /// </summary>
        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
        }
        #endregion

        /// <summary>
        /// btnCancel_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The default button is Cancel, so pressing Enter does not stop the upload.
            DialogResult dr = XtraMessageBox.Show("您确定要停止上传吗？", "停止上传提示", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.OK)
            {
                // The presenter must be assigned before the button is clicked.
                UploadTmallProductBarPresenter.Stop();
            }
        }

        /// <summary>
        /// IViewStop entry for the host. It does nothing while no presenter is assigned, so a host
        /// can call it at any time.
        /// </summary>
        public void Stop()
        {
            if (UploadTmallProductBarPresenter != null)
            {
                UploadTmallProductBarPresenter.Stop();
            }
        }
    }
}
