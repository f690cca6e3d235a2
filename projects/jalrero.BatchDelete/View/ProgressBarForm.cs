using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls;
using jalrero.BatchDelete.Common.DbEntity;
using jalrero.BatchDelete.IPresenter;

namespace jalrero.BatchDelete.View
{
    /// <summary>
    /// 批量删除进度框：删除结束时由Presenter关闭；用户关闭时询问并停止删除
    /// </summary>
    public class ProgressBarForm : XtraForm
    {
        private readonly RenrafenProgressBar _progressBar = new RenrafenProgressBar();

        /// <summary>
        /// 为true时关闭进度框表示用户中止删除；删除结束时Presenter先将其置为false再关闭
        /// </summary>
        public bool isBreak = true;

        /// <summary>
        /// 批量删除Presenter
        /// </summary>
        public IDeleteItemPresenter DeleteItemPresenter { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProgressBarForm()
        {
            this.Text = "批量删除商品";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new System.Drawing.Size(520, 90);
            _progressBar.Dock = DockStyle.Fill;
            this.Controls.Add(_progressBar);
            this.FormClosing += new FormClosingEventHandler(ProgressBarForm_FormClosing);
        }

        /// <summary>
        /// 开始删除时初始化进度
        /// </summary>
        /// <param name="viewEntity">进度</param>
        public void InitialView(ProgressBarViewEntity viewEntity)
        {
            isBreak = true;
            _progressBar.Initial(viewEntity.TaskInfo, viewEntity.MaxValue, 0);
            _progressBar.SetCurrentProgress(viewEntity.CurValue, viewEntity.ProgressInfo);
        }

        /// <summary>
        /// 显示当前进度
        /// </summary>
        /// <param name="viewEntity">进度</param>
        public void SetProgress(ProgressBarViewEntity viewEntity)
        {
            _progressBar.Initial(viewEntity.TaskInfo, viewEntity.MaxValue, 0);
            _progressBar.SetCurrentProgress(viewEntity.CurValue, viewEntity.ProgressInfo);
        }

        private void ProgressBarForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isBreak)
            {
                return;
            }
            if (XtraMessageBox.Show("您确定要停止删除商品吗？", "停止提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }
            if (this.DeleteItemPresenter != null)
            {
                this.DeleteItemPresenter.Stop();
            }
        }
    }
}
