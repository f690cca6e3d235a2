/*
 * Hosts one child view at a time for the transfer-detail screen, either a progress bar or a result
 * view, each swapped in to fill the control, with a presenter reference kept for outside code to
 * set and read.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    public partial class TransDetailView : DevExpress.XtraEditors.XtraUserControl
    {
        private ITransDetailPresenter _TransDetailPresenter;

        public TransDetailView()
        {
            InitializeComponent();
        }

        public ITransDetailPresenter TransDetailPresenter
        {
            get { return _TransDetailPresenter; }
            set { _TransDetailPresenter = value; }
        }

        public void ShowProcessBar(UserControl progressBarView)
        {
            if (progressBarView != null)
            {
                // Clearing first leaves only the new view shown; a null argument leaves the
                // current child in place.
                Controls.Clear();
                progressBarView.Dock = DockStyle.Fill;
                Controls.Add(progressBarView);
            }
        }

        public void ShowTransDetailResult(UserControl transDetailResultView)
        {
            if (transDetailResultView != null)
            {
                Controls.Clear();
                transDetailResultView.Dock = DockStyle.Fill;
                Controls.Add(transDetailResultView);
            }
        }
    }
}
