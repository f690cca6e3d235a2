/*
 * Acts as an empty container whose single child is swapped: first the upload progress view, then
 * the upload result view. Each Show method clears the current children, docks the given control to
 * fill, and adds it. A null argument leaves the current content unchanged.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BatchEdit.IPresenter;

namespace jalrero.BatchEdit.View
{
    /// <summary>
    /// Controls.Clear only detaches the previous views and does not dispose them, so they remain
    /// the caller's to dispose.
    /// </summary>
    public class UploadView : DevExpress.XtraEditors.XtraUserControl
    {
        private IContainer components;
        /// <summary>
        /// This field backs UploadPresenter only. Presenter is an auto-property with separate
        /// storage, so setting one does not set the other.
        /// </summary>
        private IUploadPresenter _uploadPresenter;

        public UploadView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// View 持有的有关上传商品的 Presenter
        /// </summary>
        public IUploadPresenter UploadPresenter
        {
            get { return _uploadPresenter; }
            set { _uploadPresenter = value; }
        }

        /// <summary>
        /// View 持有的它的 Presenter
        /// </summary>
        public IUploadPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// 显示上传进度条
        /// </summary>
        /// <param name="progressBarView">上传进度条 View</param>
        public void ShowProcessBar(UserControl progressBarView)
        {
            // 判断上传进度条控件是否为空
            if (progressBarView != null)
            {
                // 清空控件
                this.Controls.Clear();
                // 设置上传进度条控件充满父容器
                progressBarView.Dock = DockStyle.Fill;
                // 将上传进度条控件添加到父容器
                this.Controls.Add(progressBarView);
            }
        }

        /// <summary>
        /// 显示上传结果
        /// </summary>
        /// <param name="uploadResultView">上传结果 View</param>
        public void ShowUploadResult(UserControl uploadResultView)
        {
            // 判断上传结果控件是否为空
            if (uploadResultView != null)
            {
                // 清空控件
                this.Controls.Clear();
                // 设置上传结果控件充满父容器
                uploadResultView.Dock = DockStyle.Fill;
                // 将上传结果控件添加到父容器
                this.Controls.Add(uploadResultView);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// No child controls are created here. All content arrives through ShowProcessBar or
        /// ShowUploadResult, which fill the whole 980x560 area.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "UploadView";
            this.Size = new Size(980, 560);
            this.ResumeLayout(false);
        }
    }
}
