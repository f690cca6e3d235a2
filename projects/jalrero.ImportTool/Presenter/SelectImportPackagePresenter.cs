/*
 * Runs a multi-step import wizard inside the single ImportPackageForm: pick a package and shop,
 * upload it, run the TransSort stage, then the TransDetail stage, then the finished screen. Each
 * stage's presenter is fetched lazily from ObjectGetter, given CommonData.ToolCode and subscribed
 * to its completion event. Each completion handler disposes the stage that ended, wraps the next
 * presenter's control in a local view, loads that view into the form and starts the next
 * presenter. The stages share state: _taskId for the import task, _newTaskId for the sort task,
 * and _shopId and _sysId set in OnNextStep. The Stop* methods tear a stage down and delete both
 * tasks through TaskListPresenter.
 */
using Renrafen.ToolBox.Common;
using jalrero.ImportTool.IPresenter;
using jalrero.ImportTool.IService;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using System;
using jalrero.ImportTool.View;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Import.IPresenter;
using jalrero.ImportTool.Common;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.ImportTool.Presenter
{
    public class SelectImportPackagePresenter : ISelectImportPackagePresenter
    {
        SelectImportPackageView _selectImportPackageView = null;
        ISelectImportpackageService _selectImportpackageService = null;
        IImportFinishedPresenter _importFinishedPresenter = null;
        IImportPackagePresenter _importPackagePresenter = null;
        ITransSortPresenter _transSortPresenter = null;
        ITransSortResultPresenter _transSortResultPresenter = null;
        ITransDetailPresenter _transDetailPresenter = null;

        ImportPackageView _importPackageView = null;
        TransSortView _transSortView = null;
        TransSortResultView _transSortResultView = null;
        TranDetailView _transDetailView = null;

        /// <summary>
        /// 当前包的taskId，每次导入的时候重置一次
        /// </summary>
        int _taskId = 0;

        /// <summary>
        /// 分类任务taskId
        /// </summary>
        int _newTaskId = 0;
        int _shopId = 0;//当前导入的商铺
        int _sysId = 0;//当前导入包的系统id

        /// <summary>
        /// The injected service handles every file check, shop lookup and import-task creation in
        /// this class.
        /// </summary>
        public SelectImportPackagePresenter(ISelectImportpackageService selectImportpackageService)
        {
            _selectImportpackageService = selectImportpackageService;
        }

        public IImportPackagePresenter ImportPackagePresenter
        {
            get
            {
                // The completion handler is attached only when the getter creates the presenter.
                // The setter stores a value without attaching ImportPackageFinished.
                if (_importPackagePresenter == null)
                {
                    _importPackagePresenter = ObjectGetter.GetPresenter<IImportPackagePresenter>();
                    _importPackagePresenter.ToolCode = CommonData.ToolCode;
                    _importPackagePresenter.ImportPackageFinished += new ImportFinished(ImportPackageFinished);
                }
                return _importPackagePresenter;
            }
            set
            {
                _importPackagePresenter = value;
            }
        }

        ITransSortPresenter TransSortPresenter
        {
            get
            {
                if (_transSortPresenter == null)
                {
                    _transSortPresenter = ObjectGetter.GetPresenter<ITransSortPresenter>();
                    _transSortPresenter.ToolCode = CommonData.ToolCode;
                    // Routes to TransSortPresenter_TransSortEnded, which chooses between the
                    // result view and the TransDetail stage.
                    _transSortPresenter.TransSortEnded += new Renrafen.Tool.ComModule.TransSort.IPresenter.TransSortEnded(TransSortPresenter_TransSortEnded);
                }
                return _transSortPresenter;
            }
            set
            {
                _transSortPresenter = value;
            }
        }

        ITaskListPresenter _taskListPresenter;

        public ITaskListPresenter TaskListPresenter
        {
            get
            {
                if (_taskListPresenter == null)
                {
                    _taskListPresenter = ObjectGetter.GetPresenter<ITaskListPresenter>();
                }
                return _taskListPresenter;
            }
        }

        ITransSortResultPresenter TransSortResultPresenter
        {
            get
            {
                if (_transSortResultPresenter == null)
                {
                    _transSortResultPresenter = ObjectGetter.GetPresenter<ITransSortResultPresenter>();
                    _transSortResultPresenter.ToolCode = CommonData.ToolCode;
                }
                return _transSortResultPresenter;
            }
            set
            {
                _transSortResultPresenter = value;
            }
        }

        ITransDetailPresenter TransDetailPresenter
        {
            get
            {
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = CommonData.ToolCode;
                    // AutoTransEnd is the last stage event; its handler deletes the import task
                    // and opens the finished screen.
                    _transDetailPresenter.AutoTransEnd += new Renrafen.Tool.ComModule.TransDetail.IPresenter.TransDetailEnded(TransDetailPresenter_AutoTransEnd);
                }
                return _transDetailPresenter;
            }
            set
            {
                _transDetailPresenter = value;
            }
        }

        IImportFinishedPresenter ImportFinishedPresenter
        {
            get
            {
                if (_importFinishedPresenter == null)
                {
                    _importFinishedPresenter = ObjectGetter.GetPresenter<IImportFinishedPresenter>();
                }
                return _importFinishedPresenter;
            }
            set
            {
                _importFinishedPresenter = value;
            }
        }

        /// <summary>
        /// Each wrapper view below is built on demand with this presenter set as its Presenter. It
        /// is kept until the matching Dispose* method nulls its field.
        /// </summary>
        TranDetailView TranDetailView
        {
            get
            {
                if (_transDetailView == null)
                {
                    _transDetailView = new TranDetailView();
                    _transDetailView.Presenter = this;
                }
                return _transDetailView;
            }
        }

        TransSortResultView TransSortResultView
        {
            get
            {
                if (_transSortResultView == null)
                {
                    _transSortResultView = new TransSortResultView();
                    _transSortResultView.Presenter = this;
                }
                return _transSortResultView;
            }
        }

        TransSortView TransSortView
        {
            get
            {
                if (_transSortView == null)
                {
                    _transSortView = new TransSortView();
                    _transSortView.Presenter = this;
                }
                return _transSortView;
            }
        }

        ImportPackageView ImportPackageView
        {
            get
            {
                if (_importPackageView == null)
                {
                    _importPackageView = new ImportPackageView();
                    _importPackageView.Presenter = this;
                }
                return _importPackageView;
            }
        }

        SelectImportPackageView SelectImportPackageView
        {
            get
            {
                if (_selectImportPackageView == null)
                {
                    _selectImportPackageView = new SelectImportPackageView();
                    _selectImportPackageView.SelectImportPackagePresenter = this;
                }
                return _selectImportPackageView;
            }
        }

        #region ISelectImportPackagePresenter 成员
        /// <summary>
        /// Disposes any earlier selection view first, so the getter builds a fresh one. The new
        /// view gets the shop list and is placed in the shared form. ShowDialog blocks this call
        /// until the form closes, and the id parameter is not used.
        /// </summary>
        public void Start(int id)
        {
            Dispose();

            System.Collections.Generic.IList<BeanWithImg> shoplist = _selectImportpackageService.GetShop();
            SelectImportPackageView.RefreshShop(shoplist);
            ImportPackageForm.GetInstance().LoadView(SelectImportPackageView);
            ImportPackageForm.GetInstance().SelectImportPackagePresenter = this;

            ImportPackageForm.GetInstance().ShowDialog();
        }

        /// <summary>
        /// Stores _shopId before validating anything. _sysId takes the system detected by CheckFile
        /// even when the check fails. A failed check shows the message and stops. A picture folder
        /// with 0 photos asks the user whether to continue. Otherwise it creates the import task,
        /// swaps the form to the upload view and starts the upload presenter with the new task id.
        /// </summary>
        public void OnNextStep(string csvfilePath, string picfilePath, int shopId)
        {
            _shopId = shopId;
            string msg = string.Empty;
            // This starting value is replaced through the out parameter of CheckFile.
            SysEnum sysEnum = SysEnum.Baobaowang; //FileChecker 已经做过自动识别，所以这边不做任何操作

            bool result = _selectImportpackageService.CheckFile(csvfilePath, out msg, out sysEnum);

            _sysId = (int)sysEnum;

            if (result == false)
            {
                SelectImportPackageView.ShowMessage(msg);
                return;
            }

            int count = _selectImportpackageService.GetPhotoCnt(picfilePath);
            if (count == 0)
            {
                msg = "图片文件夹为空，是否继续？";

                bool isContinue = SelectImportPackageView.ShowConfirm(msg);
                if (!isContinue)
                    return;
            }

            int taskId = CreateImportTask(csvfilePath, picfilePath, shopId, (int)sysEnum);

            _taskId = taskId;

            // Reading the property creates and wires the upload presenter if needed. The Start
            // call below uses the field directly, and the field is only set once this getter has
            // run.
            System.Windows.Forms.UserControl displayView = ImportPackagePresenter.DisplayView;
            ImportPackageView.LoadView(displayView);

            ImportPackageForm.GetInstance().LoadView(ImportPackageView);//上传的View

            // The selection view is disposed only after the form's content has been replaced by
            // the upload view.
            Dispose();

            _importPackagePresenter.Start(taskId);
        }

        public void Dispose()
        {
            if (_selectImportPackageView != null)
            {
                _selectImportPackageView.Parent = null;
                _selectImportPackageView.Dispose();
                _selectImportPackageView = null;
            }
        }

        /// <summary>
        /// 新增店铺
        /// </summary>
        public void CreateNewShop()
        {
            // If adding fails, the shop list is left untouched. Otherwise it is read again, so the
            // new shop shows up.
            bool success = ShopData.AddNewShop();
            if (success == false)
            {
                return;
            }
            System.Collections.Generic.IList<BeanWithImg> shoplist = _selectImportpackageService.GetShop();

            SelectImportPackageView.RefreshShop(shoplist);
        }

        private int CreateImportTask(string csvfilePath, string picfilePath, int shopId, int sysId)
        {
            return _selectImportpackageService.CreateImportTask(csvfilePath, picfilePath, shopId, sysId);
        }

        /// <summary>
        /// Returns true only for a non-empty name that the service accepts. In that case the view
        /// is shown the target systems for the detected system and a suggested picture folder.
        /// </summary>
        public bool OnCheckFile(string fileName)
        {
            Boolean isAbbagiven = false;
            if (!String.IsNullOrEmpty(fileName))
            {
                string errorMessage = string.Empty;
                SysEnum csvSysEnum = SysEnum.Baobaowang;
                bool bRight = _selectImportpackageService.CheckFile(fileName, out errorMessage, out csvSysEnum);
                if (bRight == false)
                {
                    SelectImportPackageView.ShowMessage(errorMessage);
                    isAbbagiven = false;
                }
                else
                {
                    //快捷导入系统选择
                    System.Collections.Generic.IList<Sys_sysInfo> sysList = _selectImportpackageService.GetAimSysList(csvSysEnum);
                    string picUrl = string.Empty;
                    // Picture folder guess: if the CSV's directory has exactly one subdirectory,
                    // that subdirectory is used; otherwise the file path without its extension is
                    // used. Example: C:\pkg\a.csv next to only C:\pkg\img gives C:\pkg\img, and
                    // with zero or two subfolders it gives C:\pkg\a.
                    string[] rootFile = System.IO.Directory.GetDirectories(fileName.Substring(0, fileName.LastIndexOf(Path.DirectorySeparatorChar)));
                    if (rootFile.Length == 1)
                    {
                        picUrl = rootFile[0];
                    }
                    else
                    {
                        picUrl=fileName.Substring(0,fileName.LastIndexOf("."));
                    }

                    SelectImportPackageView.ShowSysList(csvSysEnum, sysList, picUrl);
                    isAbbagiven = true;
                }
            }
            return isAbbagiven;
        }

        /// <summary>
        /// Raised by the upload presenter with the task id it finished, which replaces _taskId.
        /// Disposes the upload presenter, moves the form to the TransSort wrapper and starts
        /// sorting on that task. Exceptions are logged and not rethrown, so the form stays on
        /// whichever view was loaded last.
        /// </summary>
        public void ImportPackageFinished(int taskId)
        {
            try
            {
                _taskId = taskId;
                _importPackagePresenter.Dispose();
                System.Windows.Forms.UserControl userCtrl = TransSortPresenter.TransSortView;
                TransSortView.LoadView(userCtrl);
                ImportPackageForm.GetInstance().LoadView(TransSortView);

                TransSortPresenter.Start(taskId); //分类
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Stores the sort task id. If the shop's Sysid differs from the package's _sysId, or
        /// AllAssignedSort reports unassigned items, the result view is shown for the user.
        /// Otherwise the wizard moves straight on to TransDetail.
        /// </summary>
        public void TransSortPresenter_TransSortEnded(int newTaskId)
        {
            try
            {
                _newTaskId = newTaskId;

                Sys_shop shop = ShopData.GetShopById(_shopId);

                if (shop.Sysid != _sysId || !TransSortPresenter.AllAssignedSort()) 
                {
                    //分类不成功，显示结果界面
                    ShowTransSortResultView();
                    
                }
                else
                {
                    //下一步
                    TransSortResultNext();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Also reached from TransSortPresenter_TransSortEnded. Rechecks AllAssignedSort and stays
        /// on the result view with an error while any item is unassigned. On success it disposes
        /// the sort presenter and starts TransDetail on _newTaskId, not on the import task id.
        /// </summary>
        public void TransSortResultNext()
        {
            try
            {
                bool allassigned = TransSortPresenter.AllAssignedSort();
                if (allassigned == false)
                {
                    TransSortResultView.ShowErrorMessage();
                    return;
                }

                TransSortPresenter.Dispose();
                System.Windows.Forms.UserControl userCtrl = TransDetailPresenter.TransDetailView;
                TranDetailView.LoadView(userCtrl);

                ImportPackageForm.GetInstance().LoadView(TranDetailView);

                TransDetailPresenter.Start(_newTaskId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Asks the sort presenter to switch to its result display, then shows that same control
        /// inside the result wrapper.
        /// </summary>
        private void ShowTransSortResultView()
        {
            TransSortPresenter.ShowTransSortResult();
            UserControl userCtrl = TransSortPresenter.TransSortView;
            TransSortResultView.LoadView(userCtrl);
            ImportPackageForm.GetInstance().LoadView(TransSortResultView);
        }

        /// <summary>
        /// Deletes the import task and passes the sort task id with the total and success counts to
        /// the finished screen.
        /// </summary>
        private void TransDetailPresenter_AutoTransEnd(int totalCount, int successCount)
        {
            try
            {
                this.TaskListPresenter.DeleteTask(_taskId);

                //导入完成
                ImportFinishedPresenter.Start(_newTaskId, totalCount, successCount);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Calls OnStop and then disposes and nulls the sort presenter, so the getter builds and
        /// subscribes a new one next time. Then it disposes the wrapper view and deletes both
        /// tasks.
        /// </summary>
        public void StopTransSort()
        {
            if (_transSortPresenter != null)
            {
                _transSortPresenter.OnStop();
                _transSortPresenter.Dispose();
                _transSortPresenter = null;
            }
            DisposeTransSortView();
            DeleteNoUseData();
        }

        private void DisposeTransSortView()
        {
            if (_transSortView != null)
            {
                _transSortView.Parent = null;
                _transSortView.Dispose();
                _transSortView = null;
            }
        }

        /// <summary>
        /// Here the sort presenter is disposed without OnStop. Both the result and sort presenters
        /// and both of their wrapper views are released before the tasks are deleted.
        /// </summary>
        public void StopTransSortResult()
        {
            if (_transSortResultPresenter != null)
            {
                _transSortResultPresenter.Dispose();
                _transSortResultPresenter = null;
            }
            if (_transSortPresenter != null)
            {
                _transSortPresenter.Dispose();
                _transSortPresenter = null;
            }
            DisposeTransSortResultView();
            DisposeTransSortView();
            DeleteNoUseData();
        }

        private void DisposeTransSortResultView()
        {
            if (_transSortResultView != null)
            {
                _transSortResultView.Dispose();
                _transSortResultView = null;
            }
        }

        /// <summary>
        /// Calls StopTrans before Dispose on the TransDetail presenter, then disposes its wrapper
        /// view and deletes both tasks.
        /// </summary>
        public void StopTransDetail()
        {
            if (_transDetailPresenter != null)
            {
                _transDetailPresenter.StopTrans();
                _transDetailPresenter.Dispose();
            }

            DisposeTransDetailView();
            DeleteNoUseData();
        }

        private void DisposeTransDetailView()
        {
            if (_transDetailView != null)
            {
                _transDetailView.Parent = null;
                _transDetailView.Dispose();
                _transDetailView = null;
            }
        }

        /// <summary>
        /// Calls Stop before Dispose on the upload presenter, then disposes the upload wrapper view
        /// and deletes both tasks.
        /// </summary>
        public void StopImport()
        {
            if (_importPackagePresenter != null)
            {
                _importPackagePresenter.Stop();
                _importPackagePresenter.Dispose();
            }

            DisposeImportView();
            DeleteNoUseData();
        }

        private void DisposeImportView()
        {
            if (_importPackageView != null)
            {
                _importPackageView.Parent = null;
                _importPackageView.Dispose();
                _importPackageView = null;
            }
        }

        /// <summary>
        /// Either id may still be 0 if the wizard stopped before that task was created, and it is
        /// passed to DeleteTask as it is.
        /// </summary>
        private void DeleteNoUseData()
        {
            this.TaskListPresenter.DeleteTask(_taskId);//删除导入任务
            this.TaskListPresenter.DeleteTask(_newTaskId);//删除分类任务
        }

        #endregion
    }
}
