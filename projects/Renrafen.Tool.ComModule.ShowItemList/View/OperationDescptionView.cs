/*
 * A user control that shows the prompt and confirm button for one of four picture operations:
 * watermark removal, picture anti-theft, Sina Weibo escaping, or description-picture download.
 * SetMsgText picks the mode, shows its labels and stores the mode in a field. The OK handler reads
 * that field to show the matching presenter progress bar. In Weibo mode it first checks the
 * entered account. It then calls the presenter's StartNew and runs the matching Start method on a
 * background thread. Presenter must be assigned, and SetMsgText called, before either button is
 * clicked, since every handler goes through the presenter and the stored mode.
 */
using System;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using DevExpress.XtraEditors;
using System.Threading;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    /// <summary>
    /// 操作描述图片界面
    /// </summary>
    public partial class OperationDescptionView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 变量列表
        /// <summary>
        /// 新浪微博账号
        /// </summary>
        private string weiboUsername = string.Empty;

        /// <summary>
        /// Set from the trimmed password box on each OK click and read later by the worker thread,
        /// which passes it to the Weibo conversion.
        /// </summary>
        private string weiboPassword = string.Empty;
        
        /// <summary>
        /// Stays null until the Presenter property is set; the OK, Cancel-free link and worker
        /// paths all call through it without a null check.
        /// </summary>
        private IDescPictureHandlePresenter _presenter;
        /// <summary>
        /// 当前的操作方法
        /// </summary>
        private OpreationEnum _opreationEnum;
        #endregion

        #region 属性列表
        /// <summary>
        /// 展示层对象
        /// </summary>
        public IDescPictureHandlePresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }
        #endregion

        #region 构造函数
        public OperationDescptionView()
        {
            InitializeComponent();
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 设置提示文本
        /// </summary>
        public void SetMsgText(OpreationEnum opreationEnum)
        {
            // Stored because btnOK_Click and ThreadSafe branch on this value long after this call
            // returns.
            this._opreationEnum = opreationEnum;

            // Each case sets every prompt control's visibility, so switching modes hides the
            // previous mode's text. Only SinaBlogEscape shows userPanel, which btnOK_Click uses to
            // decide whether to ask for credentials. An unlisted value leaves all controls as they
            // were.
            switch (opreationEnum)
            {
                    //去水印组件
                case OpreationEnum.RemoveWaterMark:
                    lblMsg1.Visible = true;
                    lblMsg2.Visible = true;
                    lblAntiMsg1.Visible = false;
                    lblAntiMsg2.Visible = false;
                    lblAntiMsg3.Visible = false;
                    lblSinaBlogMsg1.Visible = false;
                    lblSinaBlogMsg2.Visible = false;
                    lblSinaBlogMsg3.Visible = false;
                    lblSinaBlogMsg4.Visible = false;
                    lblSinaBlogMsg5.Visible = false;
                    lblSinaBlogMsg6.Visible = false;
                    linklbl.Visible = false;
                    userPanel.Visible = false;
                    // RemoveWaterMark and DownloadDescPic share lblMsg1 and lblMsg2, so their
                    // texts are rewritten on every mode switch.
                    lblMsg1.Text = "本功能可以帮您移除描述图片中的水印（注：仅能移除本次上传过程中成功添加的水印）";
                    lblMsg2.Text = "您确定要移除图片中的水印吗？";
                    btnOK.Text = "确定移除";
                    break;
                    //图片防盗组件
                case OpreationEnum.PicAntiTheft:
                    lblMsg1.Visible = false;
                    lblMsg2.Visible = false;
                    lblAntiMsg1.Visible = true;
                    lblAntiMsg2.Visible = true;
                    lblAntiMsg3.Visible = true;
                    lblSinaBlogMsg1.Visible = false;
                    lblSinaBlogMsg2.Visible = false;
                    lblSinaBlogMsg3.Visible = false;
                    lblSinaBlogMsg4.Visible = false;
                    lblSinaBlogMsg5.Visible = false;
                    lblSinaBlogMsg6.Visible = false;
                    linklbl.Visible = false;
                    userPanel.Visible = false;
                    btnOK.Text = "确定";
                    break;
                    //新浪微博转义
                case OpreationEnum.SinaBlogEscape:
                    lblMsg1.Visible = false;
                    lblMsg2.Visible = false;
                    lblAntiMsg1.Visible = false;
                    lblAntiMsg2.Visible = false;
                    lblAntiMsg3.Visible = false;
                    lblSinaBlogMsg1.Visible = true;
                    lblSinaBlogMsg2.Visible = true;
                    lblSinaBlogMsg3.Visible = true;
                    lblSinaBlogMsg4.Visible = true;
                    lblSinaBlogMsg5.Visible = true;
                    lblSinaBlogMsg6.Visible = true;
                    linklbl.Visible = true;
                    userPanel.Visible = true;
                    btnOK.Text = "确定";
                    break;
                    //下载描述图片
                case OpreationEnum.DownloadDescPic:
                    lblMsg1.Visible = true;
                    lblMsg2.Visible = true;
                    lblAntiMsg1.Visible = false;
                    lblAntiMsg2.Visible = false;
                    lblAntiMsg3.Visible = false;
                    lblSinaBlogMsg1.Visible = false;
                    lblSinaBlogMsg2.Visible = false;
                    lblSinaBlogMsg3.Visible = false;
                    lblSinaBlogMsg4.Visible = false;
                    lblSinaBlogMsg5.Visible = false;
                    lblSinaBlogMsg6.Visible = false;
                    linklbl.Visible = false;
                    userPanel.Visible = false;
                    lblMsg1.Text = "本功能可以把描述图片中所有图片下载到电脑中，方便您对描述图片进行处理(比如：手动去水印)";
                    lblMsg2.Text = "您确定要下载描述图片吗？";
                    btnOK.Text = "确定下载";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 确定事件
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            #region 启动进度条
            // SinaBlogEscape has no branch here; its progress bar is shown further down, and only
            // after the account check passes.
            if (_opreationEnum == OpreationEnum.PicAntiTheft)
            {
                this.Presenter.ShowAntiTheftPictureProgressBar();
            }
            else if (_opreationEnum == OpreationEnum.RemoveWaterMark)
            {
                this.Presenter.ShowRevertPicProgressBar();
            }
            else if (_opreationEnum == OpreationEnum.DownloadDescPic)
            {
                this.Presenter.ShowDownloadDescPicProgressBar();
            }
            #endregion

            #region 判断新浪账号是否正确
            // True only in SinaBlogEscape mode. An empty trimmed name or password, or a rejected
            // account, returns before StartNew, so no worker thread is started.
            if (userPanel.Visible)
            {
                weiboUsername = txtWeiboUserName.Text.Trim();
                weiboPassword = txtWeiboPassword.Text.Trim();
                if (String.IsNullOrEmpty(weiboUsername) || String.IsNullOrEmpty(weiboPassword))
                {
                    XtraMessageBox.Show("新浪账号或密码不能为空", "提示信息");
                    return;
                }
                // Runs synchronously on the UI thread, so the control waits until verification
                // returns.
                bool isRight = this.Presenter.VerifyUserNameAndPassword(weiboUsername, weiboPassword);
                if (!isRight)
                {
                    XtraMessageBox.Show("账号或密码不正确,请输入正确的账号密码", "提示信息");
                    return;
                }
                this.Presenter.ShowConvertSinaBlogPictureProgressBae();
            }
            #endregion

            // StartNew runs on the UI thread before the worker thread starts.
            this.Presenter.StartNew();
            // The operation runs off the UI thread. IsBackground lets the process exit without
            // waiting for an unfinished operation.
            Thread thd = new Thread(new ThreadStart(ThreadSafe));
            thd.IsBackground = true;
            thd.Start();
        }

        /// <summary>
        /// Runs on the worker thread and calls the presenter Start method for the stored mode. For
        /// SinaBlogEscape it passes the credentials captured by the last OK click.
        /// </summary>
        private void ThreadSafe()
        {
            if (_opreationEnum == OpreationEnum.DownloadDescPic)
            {
                this.Presenter.StartDownloadDescPic();
            }
            else if (_opreationEnum == OpreationEnum.PicAntiTheft)
            {
                this.Presenter.StartAntiTheftPicture();
            }
            else if (_opreationEnum == OpreationEnum.RemoveWaterMark)
            {
                this.Presenter.StartRevertPic();
            }
            else if (_opreationEnum == OpreationEnum.SinaBlogEscape)
            {
                this.Presenter.StartConvertSinaBlogPicture(weiboUsername,weiboPassword);
            }
        }

        /// <summary>
        /// 提示错误信息
        /// </summary>
        /// <param name="errMsg"></param>
        public void ShowErrorMessage(string errMsg)
        {
            // Shows errMsg in a modal message box, with the same caption as the control's other
            // prompts.
            XtraMessageBox.Show(errMsg, "提示信息");
        }
        #endregion

        /// <summary>
        /// 取消事件
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the window returned by DescPictureHandleView.GetInstance rather than this
            // control itself.
            DescPictureHandleView.GetInstance().Close();
        }

        /// <summary>
        /// 注册新浪微博
        /// </summary>
        private void linklbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Registration is handed to the presenter; the link is visible only in SinaBlogEscape
            // mode.
            this.Presenter.RegisterSinaWeibo();
        }

       
    }
}
