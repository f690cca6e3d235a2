// Renrafen.Tool.ComModule.ItemCheck.View.TmallProductCheckView: the progress view of the Tmall product check that TmallProductCheckPresenter shows, which no part holds; written from its presenter in the plain form of ItemCheckView beside it.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.ToolBox.Controls;

namespace Renrafen.Tool.ComModule.ItemCheck.View
{
    /// <summary>
    /// 天猫产品检测进度（进度条和停止按钮）
    /// </summary>
    internal class TmallProductCheckView : XtraUserControl, IViewStop
    {
        private readonly RenrafenProgressBar _progressBar = new RenrafenProgressBar();

        public TmallProductCheckView()
        {
            BaseButton btnCancel = new BaseButton();
            btnCancel.Anchor = AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(636, 49);
            btnCancel.Size = new System.Drawing.Size(82, 21);
            btnCancel.Text = "停止检测";
            btnCancel.Click += (sender, e) =>
            {
                if (XtraMessageBox.Show("您确定要停止检测吗？", "停止检测提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    Stop();
                }
            };
            _progressBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            _progressBar.Location = new System.Drawing.Point(3, 25);
            _progressBar.Size = new System.Drawing.Size(627, 63);
            this.Controls.Add(btnCancel);
            this.Controls.Add(_progressBar);
            this.Size = new System.Drawing.Size(733, 107);
        }

        /// <summary>
        /// 天猫产品检测呈示器
        /// </summary>
        public ITmallProductCheckPresenter TmallProductCheckPresenter { get; set; }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            _progressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            _progressBar.SetCurrentProgress(curValue, progressInfo);
        }

        public void Stop()
        {
            if (this.TmallProductCheckPresenter != null)
            {
                this.TmallProductCheckPresenter.Stop();
            }
        }
    }
}
