// Renrafen.Tool.ComModule.Import.Presenter.ImportPackagePresenter: runs one import task (its child task names the file, its picture folder and platform) and shows its progress; missing from the part, written from IImportPackagePresenter and its caller in the import tool.
using System.IO;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Import.IPresenter;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.View;
using Renrafen.Tool.ComModule.Import.ViewEntity;

namespace Renrafen.Tool.ComModule.Import.Presenter
{
    internal class ImportPackagePresenter : IImportPackagePresenter
    {
        private IImportPackageService _importPackageService;
        private ImportPackageView _view;
        private int _taskId;
        private string _toolCode;

        public ImportPackagePresenter(IImportPackageService importPackageService)
        {
            _importPackageService = importPackageService;
            _importPackageService.ProgressChanged += ImportPackageService_ProgressChanged;
            _importPackageService.ImportCompleted += ImportPackageService_ImportCompleted;
        }

        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;
                _importPackageService.ToolCode = value;
            }
        }

        public event ImportFinished ImportPackageFinished;

        public UserControl DisplayView
        {
            get
            {
                if (_view == null)
                {
                    _view = new ImportPackageView();
                }
                return _view;
            }
        }

        /// <summary>
        /// 导入任务的数据包：子任务记着文件、图片目录和平台，图片存到 pic/ImportTool/任务号/
        /// </summary>
        public void Start(int taskId)
        {
            _taskId = taskId;
            Sp_childTask childTask = _importPackageService.GetChildTaskByTaskId(taskId);
            // one folder a task: the import task's folder (its remark) is deleted with it once its items are transferred to the shop's task, which keeps these pictures
            string tempPhotoFolder = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", "ImportTool", taskId.ToString());
            ((ImportPackageView)DisplayView).InitialView("正在导入数据包，请稍候", 1, 0);
            _importPackageService.StartImport(taskId, (SysEnum)childTask.Fromsysid, childTask.Fromfile, childTask.Frompicfolder, tempPhotoFolder);
        }

        public void Stop()
        {
            if (_importPackageService.InExc)
            {
                _importPackageService.Stop();
            }
        }

        public void Dispose()
        {
            if (_view != null)
            {
                _view.Dispose();
                _view = null;
            }
        }

        private void ImportPackageService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (_view != null)
            {
                _view.InitialView(viewEntity.TaskInfo, viewEntity.MaxValue, 0);
                _view.SetCurrentProgress(viewEntity.CurValue, viewEntity.ProgressInfo);
            }
        }

        private void ImportPackageService_ImportCompleted(int successCount, int failureCount)
        {
            if (ImportPackageFinished != null)
            {
                ImportPackageFinished(_taskId);
            }
        }
    }
}
