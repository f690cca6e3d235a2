// Renrafen.Tool.ComModule.TransDetail.View.TransTaobaoToTmallView: progress view of the Taobao-to-Tmall property conversion, written from its presenter (shaped like ItemCheck's TmallProductConvertView).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    /// <summary>
    /// 转换天猫属性进度视图
    /// </summary>
    public class TransTaobaoToTmallView : XtraUserControl
    {
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private SimpleButton btnStop;

        public TransTaobaoToTmallView()
        {
            renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            renrafenProgressBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            renrafenProgressBar.Location = new System.Drawing.Point(3, 212);
            renrafenProgressBar.Size = new System.Drawing.Size(974, 74);
            btnStop = new SimpleButton();
            btnStop.Text = "停止转换";
            btnStop.Location = new System.Drawing.Point(450, 300);
            btnStop.Click += btnStop_Click;
            Controls.Add(renrafenProgressBar);
            Controls.Add(btnStop);
            Size = new System.Drawing.Size(980, 560);
        }

        public ITransTaobaoToTmallPresenter TransTaobaoToTmallPresenter { get; set; }

        /// <summary>
        /// 初始化显示进度
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置进度信息
        /// </summary>
        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("您确定要停止转换吗？", "停止转换提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK
                && TransTaobaoToTmallPresenter != null)
            {
                TransTaobaoToTmallPresenter.Stop();
            }
        }
    }
}
