/*
 * Progress control for description-picture operations, made of a progress bar and a cancel button.
 * InitialView sets the bar's range and task text, and SetCurrentProgress forwards each update to
 * the bar. The cancel button asks for confirmation and, on OK, calls Stop(true) on the presenter.
 * The presenter is fetched lazily from ObjectGetter when none has been assigned. SetButtonText
 * labels the button by operation, and SizeChanged keeps the button beside the bar.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    public partial class DescPictureHandleProgressBarView : XtraUserControl
    {
        public DescPictureHandleProgressBarView()
        {
            InitializeComponent();
        }

        #region 字段
        /// <summary>
        /// 描述图处理Presenter
        /// </summary>
        private IDescPictureHandlePresenter _descPictureHandlePresenter = null;
        /// <summary>
        /// 描述图处理Presenter属性
        /// </summary>
        public IDescPictureHandlePresenter DescPictureHandlePresenter
        {
            get
            {
                // The presenter is looked up only on first use, and an assigned value is never
                // replaced.
                if (_descPictureHandlePresenter == null)
                {
                    _descPictureHandlePresenter = ToolBox.Common.ObjectGetter.GetPresenter<IDescPictureHandlePresenter>();
                }

                return _descPictureHandlePresenter;
            }
            set
            {
                _descPictureHandlePresenter = value;
            }
        }

        /// <summary>
        /// 最大值变量
        /// </summary>
        private int _maxValue = 0;
        #endregion

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
            _maxValue = maxValue;
        }

        /// <summary>
        /// 设置当前处理进度
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="currentProgressInfo"></param>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }

        private void DescPictureHandleView_SizeChanged(object sender, EventArgs e)
        {
            // The button goes 10 pixels right of the bar and is centred on it; with Left 1, Width
            // 701, Top 76, Height 74 and a button height of 23, it lands at Left 712 and Top
            // 76+37-11=102.
            btnCancelDownload.Left = renrafenProgressBar.Left + renrafenProgressBar.Width + 10;
            btnCancelDownload.Top = renrafenProgressBar.Top + (renrafenProgressBar.Height / 2) - (btnCancelDownload.Height / 2);
        }


        /// <summary>
        /// 取消下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelDownload_Click(object sender, EventArgs e)
        {
            // Button2, which is Cancel, is the default, so pressing Enter does not stop the
            // operation.
            DialogResult dialogResult = XtraMessageBox.Show("取消下载后，尚未处理完成的商品描述图片将不会继续处理。您确定要取消吗？", "停止描述图操作提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);

            if (dialogResult == DialogResult.OK)
            {
                DescPictureHandlePresenter.Stop(true);
            }
        }


        /// <summary>
        /// 设置BUtton的Text值
        /// </summary>
        /// <param name="opreationEnum"></param>
        public void SetButtonText(OpreationEnum opreationEnum)
        {
            // DownloadDescPic and AddWaterMark share one label, and any other value leaves the
            // text unchanged.
            switch (opreationEnum)
            {
                case OpreationEnum.DownloadDescPic:
                    btnCancelDownload.Text = "取    消";
                    break;
                case OpreationEnum.AddWaterMark:
                    btnCancelDownload.Text = "取    消";
                    break;
                case OpreationEnum.RemoveWaterMark:
                    btnCancelDownload.Text = "取消移除";
                    break;
                case OpreationEnum.PicAntiTheft:
                    btnCancelDownload.Text = "终止处理";
                    break;
                case OpreationEnum.SinaBlogEscape:
                    btnCancelDownload.Text = "终止转义";
                    break;
            }
        }
    }
}
