// The copy wizard's window (no part holds it), written from its presenters' calls: one dialog that shows each step's view in turn and carries the task ids between the steps.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CopyTool.IView;

namespace jalrero.CopyTool.View
{
    /// <summary>
    /// 复制商品向导窗口：依次装入各步骤的界面
    /// </summary>
    public class CommonForm : XtraForm
    {
        private static CommonForm _instance;

        /// <summary>
        /// 复制完成后要上传的任务编号（0表示稍后上传）
        /// </summary>
        public static int UploadTaskId { get; set; }

        /// <summary>
        /// 当前步骤的任务编号
        /// </summary>
        public int TmpTaskid { get; set; }

        /// <summary>
        /// 类目识别前的任务编号
        /// </summary>
        public int OldTmpTaskid { get; set; }

        private CommonForm()
        {
            this.Text = "复制商品";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(950, 600);
        }

        /// <summary>
        /// 取得向导窗口（关闭并释放后重新创建）
        /// </summary>
        public static CommonForm GetInstance()
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new CommonForm();
            }
            return _instance;
        }

        /// <summary>
        /// 装入步骤界面
        /// </summary>
        public void LoadView(UserControl view)
        {
            this.Controls.Clear();
            if (view == null)
            {
                return;
            }
            view.Dock = DockStyle.Fill;
            this.Controls.Add(view);
        }

        /// <summary>
        /// 关闭窗口时停止正在进行的步骤
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                IStop stop = control as IStop;
                if (stop != null)
                {
                    stop.Stop();
                }
            }
            base.OnFormClosing(e);
        }
    }
}
