/*
 * Host control for the upload screen that swaps its whole content between a progress view and a
 * result view. Each Show method removes all current child controls and docks the given control to
 * fill the area, so only one child is visible at a time.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IView;

namespace Renrafen.Tool.ComModule.Upload.View
{
    /// <summary>
    /// 商品上传界面
    /// </summary>
    internal partial class UploadView : DevExpress.XtraEditors.XtraUserControl, IUploadView, Renrafen.ToolBox.Common.IViewBase
    {
        #region 初始化
        /// <summary>
        /// 商品上传界面
        /// </summary>
        public UploadView()
        {
            this.InitializeComponent();
        }
        #endregion

        #region 属性
        private IUploadPresenter _presenter = null;
        /// <summary>
        /// 关联的Presenter
        /// </summary>
        public IUploadPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="progressBarView">进度条界面</param>
        public void ShowProcessBar(UserControl progressBarView)
        {
            // A null view is ignored and whatever is currently shown stays visible.
            if (progressBarView != null)
            {
                // Controls.Clear detaches the previous view without disposing it, so whoever
                // created it still owns it.
                this.Controls.Clear();

                progressBarView.Dock = DockStyle.Fill;

                this.Controls.Add(progressBarView);
            }
        }

        /// <summary>
        /// 显示上传结果
        /// </summary>
        /// <param name="uploadResultView">上传结果界面</param>
        public void ShowUploadResult(UserControl uploadResultView)
        {
            // This is the same swap as ShowProcessBar. A null result view leaves the current
            // content in place.
            if (uploadResultView != null)
            {
                this.Controls.Clear();

                uploadResultView.Dock = DockStyle.Fill;

                this.Controls.Add(uploadResultView);
            }
        }

        #endregion
    }
}
