using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.ImportTool.IPresenter;

namespace jalrero.ImportTool.View
{
    /// <summary>
    /// 导入窗口：依次显示选择数据包、导入、分类、转换、导入完成各步的界面；中途关闭时终止当前步骤
    /// </summary>
    public class ImportPackageForm : XtraForm
    {
        private static ImportPackageForm _instance;

        private UserControl _currentView;

        /// <summary>
        /// 选择数据包Presenter（中途关闭时由它终止当前步骤）
        /// </summary>
        public ISelectImportPackagePresenter SelectImportPackagePresenter { get; set; }

        private ImportPackageForm()
        {
            this.Text = "导入数据包";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(720, 480);
            this.FormClosed += new FormClosedEventHandler(ImportPackageForm_FormClosed);
        }

        /// <summary>
        /// 取得导入窗口（关闭后重新创建）
        /// </summary>
        public static ImportPackageForm GetInstance()
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new ImportPackageForm();
            }
            return _instance;
        }

        /// <summary>
        /// 显示一步的界面
        /// </summary>
        public void LoadView(UserControl view)
        {
            this.Controls.Clear();
            view.Dock = DockStyle.Fill;
            this.Controls.Add(view);
            _currentView = view;
        }

        private void ImportPackageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            UserControl view = _currentView;
            _currentView = null;
            _instance = null;
            if (this.SelectImportPackagePresenter == null || view == null || view.IsDisposed)
            {
                return;
            }
            if (view is ImportPackageView)
            {
                this.SelectImportPackagePresenter.StopImport();
            }
            else if (view is TransSortView)
            {
                this.SelectImportPackagePresenter.StopTransSort();
            }
            else if (view is TransSortResultView)
            {
                this.SelectImportPackagePresenter.StopTransSortResult();
            }
            else if (view is TranDetailView)
            {
                this.SelectImportPackagePresenter.StopTransDetail();
            }
        }
    }
}
