/*
 * Hosts one child control at a time for the conversion screen: the progress bar during conversion
 * and the result view afterwards. Both public methods call ShowUserControl, which removes the
 * current child and docks the new one to fill this control. A null control leaves the current
 * content in place.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.TransSort.IPresenter;


namespace Renrafen.Tool.ComModule.TransSort.View
{
    internal partial class TransSortView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TransSortView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// P层的接口
        /// </summary>
        public ITransSortPresenter Presenter { get; set; }

        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="progressBarView"></param>
        public void ShowProcessBar(UserControl progressBarView)
        {
            ShowUserControl(progressBarView);
        }

        /// <summary>
        /// 显示转换结果界面
        /// </summary>
        /// <param name="transSortResultView"></param>
        public void ShowTransSortResult(UserControl transSortResultView)
        {
            ShowUserControl(transSortResultView);

        }

        /// <summary>
        /// 显示界面
        /// </summary>
        /// <param name="ucl"></param>
        private void ShowUserControl(UserControl ucl)
        {
            if (ucl == null)
            {
                return;
            }
            // Controls.Clear removes the previous child without disposing it, so its owner remains
            // responsible for disposal.
            this.Controls.Clear();
            this.Controls.Add(ucl);
            ucl.Dock = DockStyle.Fill;
            ucl.Show();
        }
    }
}
