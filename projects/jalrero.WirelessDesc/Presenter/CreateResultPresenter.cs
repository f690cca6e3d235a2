/*
 * Manages the results screen for generated mobile descriptions of the task held in
 * CommonData.Task. It loads item rows and summary counts through the create-result service and
 * routes user actions to searching, deleting, viewing, regenerating and CSV export. Views are
 * created lazily on first access and cached in fields. Some collaborating presenters are fetched
 * through ObjectGetter on every access, and others are cached. Export and upload completion both
 * set the task's Uploadstate and Modifytime, persist the task through the task service and write
 * it back to CommonData. IncrementUpdate remembers a task id so that, when the upload bar
 * presenter raises UploadItemFinished, the upload details of that task are shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using jalrero.ComModule.Export;
using jalrero.ComModule.Export.View;
using jalrero.Tool;
using jalrero.Tool.Common;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.DbEntity.Enum;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.WirelessDesc.Presenter
{
    /// <summary>
    /// 生成结果模块
    /// </summary>
    public class CreateResultPresenter : ICreateResultPresenter
    {
        #region 私有变量

        /// <summary>
        /// Spft任务服务
        /// </summary>
        private ISPTaskService _spTaskService;

        /// <summary>
        /// 生成结果服务
        /// </summary>
        private ICreateResultService _createResultService;

        /// <summary>
        /// Holds the task id taken from the first item key passed to IncrementUpdate, and the
        /// upload-finished handler reads it. It stays 0 until IncrementUpdate receives a non-empty
        /// list.
        /// </summary>
        private int _taskId;
        #endregion " 私有变量 "

        #region 构造函数

        /// <summary>
        /// 创建一个新的<see cref="CreateResultPresenter"/>实例
        /// </summary>
        public CreateResultPresenter(ICreateResultService createResultService,ISPTaskService spTaskService)
        {
            _createResultService = createResultService;
            _spTaskService = spTaskService;
        }
        #endregion " 构造函数 "

        #region 视图属性
        private CreateResultView _createResultView;

        /// <summary>
        /// 获取生成结果视图
        /// </summary>
        /// <value>The create result view.</value>
        public CreateResultView CreateResultView
        {
            get
            {
                // The view is built once and given a back-reference to this presenter, so later
                // calls reuse the same window and its state.
                if (_createResultView == null)
                {
                    _createResultView = new CreateResultView();
                    _createResultView.CreateResultPresenter = this;
                }

                return _createResultView;
            }
        }

        private ShowMobileDescView _showMobileDescView;

        /// <summary>
        /// 手机描述视图
        /// </summary>
        /// <value>The show mobile desc view.</value>
        public ShowMobileDescView ShowMobileDescView
        {
            get
            {
                if (_showMobileDescView == null)
                {
                    _showMobileDescView = new ShowMobileDescView();
                }

                return _showMobileDescView;
            }
        }

        private ExportCSVView _exportCSVView;

        /// <summary>
        /// 导出CSV格式文件视图
        /// </summary>
        /// <value>The export CSV view.</value>
        public ExportCSVView ExportCSVView
        {
            get
            {
                if (_exportCSVView == null)
                {
                    _exportCSVView = new ExportCSVView();
                }

                return _exportCSVView;
            }
        }

        private UploadItemBarView _uploadItemBarView;

        /// <summary>
        /// 上货条进度
        /// </summary>
        /// <value>The upload item bar view.</value>
        public UploadItemBarView UploadItemBarView
        {
            get
            {
                if (_uploadItemBarView == null)
                {
                    _uploadItemBarView = new UploadItemBarView();
                }

                return _uploadItemBarView;
            }
        }

        #endregion " 视图属性 "

        #region 使用到的主持人

        /// <summary>
        /// 手机详情导出
        /// </summary>
        /// <value>The export mobile desc prensenter.</value>
        private IExportMobileDescPrensenter ExportMobileDescPrensenter
        {
            get
            {
                return ObjectGetter.GetPresenter<IExportMobileDescPrensenter>();
            }
        }

        private SetExportPathView _setExportPathView;
        /// <summary>
        /// 设置CSV格式文件的导出路径
        /// </summary>
        /// <value>The set export path view.</value>
        public SetExportPathView SetExportPathView
        {
            get
            {
                if (_setExportPathView == null)
                {
                    _setExportPathView = new SetExportPathView();
                    // The same dialog instance is reused for every export, with a back-reference
                    // so it can call into this presenter.
                    _setExportPathView.CreateResultPresenter = this;
                }

                return _setExportPathView;
            }
        }

        private IUploadItemBarPresenter _uploadItemBarPresenter;

        /// <summary>
        /// 获取上货条进度主持人
        /// </summary>
        /// <value>The upload item bar presenter.</value>
        public IUploadItemBarPresenter UploadItemBarPresenter
        {
            get
            {
                if (_uploadItemBarPresenter == null)
                {
                    // The UploadItemFinished subscription is attached only when the getter fetches
                    // the presenter. A value assigned through the setter is used without it.
                    _uploadItemBarPresenter = ObjectGetter.GetPresenter<IUploadItemBarPresenter>();
                    _uploadItemBarPresenter.UploadItemFinished += new UploadItemFinished(_ItemUploadPresenter_CheckFinished);
                }

                return _uploadItemBarPresenter;
            }
            set { _uploadItemBarPresenter = value; }
        }

        private IUploadResultPresenter _uploadResultPresenter;

        /// <summary>
        /// 上传宝贝结果主持人
        /// </summary>
        /// <value>The upload result presenter.</value>
        public IUploadResultPresenter UploadResultPresenter
        {
            get
            {
                if (_uploadResultPresenter == null)
                {
                    // The presenter is fetched once and cached, so ShowView calls from the
                    // finished handler go to the same instance.
                    _uploadResultPresenter = ObjectGetter.GetPresenter<IUploadResultPresenter>();
                }

                return _uploadResultPresenter;
            }
            set
            {
                _uploadResultPresenter = value;
            }
        }

        /// <summary>
        /// 重新生成手机详情
        /// </summary>
        /// <value>The re-create desc presenter.</value>
        public IReCreateDescPresenter ReCreateDescPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<IReCreateDescPresenter>();
            }
        }

        /// <summary>
        /// 获取选择店铺与宝贝的主持人
        /// </summary>
        /// <value>The select shop and item presenter.</value>
        public ISelectShopAndItemPresenter SelectShopAndItemPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>();
            }
        }

        #endregion " 使用到的主持人 "

        #region 实现的接口方法

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            // The view is shown first and then filled. The AllItem state with an empty
            // name-or-code filter supplies the item rows, and a separate call supplies the summary
            // for the same task id.
            CreateResultView.ShowView();
            IList<ItemWirelessDescViewEntity> generateItemEntity = _createResultService.GetItemEntity(CommonData.Task.Id, GenerateItemStateEnum.AllItem, string.Empty);
            GenerateResultViewEntity state = _createResultService.GetGenerateResult(CommonData.Task.Id);
            CreateResultView.InitalData(state, generateItemEntity);
        }

        /// <summary>
        /// 查询店铺描述
        /// </summary>
        /// <param name="stateEnum">The state enum.</param>
        /// <param name="itemNameOrCode">The item name or code.</param>
        /// <returns></returns>
        public IList<ItemWirelessDescViewEntity> Search(GenerateItemStateEnum stateEnum,
                                                        string itemNameOrCode)
        {
            // Every search is scoped to the current CommonData.Task id. Only the state and the
            // name-or-code text vary.
            return _createResultService.GetItemEntity(
                CommonData.Task.Id, stateEnum, itemNameOrCode);
        }

        /// <summary>
        /// 删除生成的店铺描述
        /// </summary>
        /// <param name="listOnlineKey">The list online key.</param>
        public void DeleteGenerateItem(IList<string> listOnlineKey)
        {
            _createResultService.DeleteGenerateItem(CommonData.Task.Id, listOnlineKey);
        }

        /// <summary>
        /// 查看结果
        /// </summary>
        /// <param name="onlineKey">The online key.</param>
        /// <param name="listOnlinKey"></param>
        public void ViewResult(string onlineKey, List<string> listOnlinKey)
        {
            // The description table is loaded for the whole task, not just the clicked item. The
            // view receives the clicked key and the full key list before it is shown with
            // ShowDialog.
            var descTable = _createResultService.GetWiressDesc(CommonData.Task.Id);
            ShowMobileDescView.InitalData(descTable, onlineKey, listOnlinKey);
            ShowMobileDescView.ShowDialog();
        }

        /// <summary>
        /// 生成结果
        /// </summary>
        /// <param name="listOnlineKey"></param>
        public void GenerateMobileDesc(IList<string> listOnlineKey)
        {
            // This presenter is passed along with the keys to regenerate.
            ReCreateDescPresenter.Start(this, listOnlineKey);
        }

        /// <summary>
        /// 导出CSV文件
        /// </summary>
        public void ShowExportCSV()
        {
            // InialData runs before each ShowDialog because the dialog instance is cached, so it
            // is refreshed every time it opens.
            SetExportPathView.InialData();
            SetExportPathView.ShowDialog();
        }

        /// <summary>
        /// 开始CSV文件导出
        /// </summary>
        /// <param name="listItemId"></param>
        /// <param name="outputFilePath">The output file path.</param>
        public void StartExport(List<int> listItemId, string outputFilePath)
        {
            // The shared task is marked EXPORTCSV with a new Modifytime, persisted, and stored
            // back in CommonData. Later readers of CommonData.Task, such as
            // OperateTipsPresenter.StartNextStep, then see the new state.
            Sp_task _task = CommonData.Task;
            _task.Uploadstate = (int)AmebaTypeEnum.EXPORTCSV;
            _task.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(_task);
            CommonData.Task = _task;

            // The path dialog is closed before the export presenter starts.
            SetExportPathView.Close();

            ExportMobileDescPrensenter.Start(listItemId, 1, outputFilePath);
        }

        /// <summary>
        /// 获取导出的CSV文件里面的宝贝Id
        /// </summary>
        /// <returns></returns>
        public List<int> GetExportItem()
        {
            return _createResultService.GetExportItem(CommonData.Task.Id);
        }
        /// <summary>
        /// 返回首页
        /// </summary>
        public void GoHomePage()
        {
            SelectShopAndItemPresenter.ShowView();
        }

        /// <summary>
        /// 刷新店铺描述状态
        /// </summary>
        /// <param name="listGenerateItem">The list generate item.</param>
        public void RefreshGenerate(IList<Sp_generateItem> listGenerateItem)
        {
            _createResultView.RefreshGenerateItem(listGenerateItem);
        }

        /// <summary>
        /// 增量更新表头
        /// </summary>
        public void IncrementUpdate(List<string> onlinekeyList)
        {
            // A null or empty list leaves _taskId unchanged. Otherwise only the first key is
            // looked up: with keys "a" and "b", the Taskid of the item for "a" is used for the
            // whole batch. The bar presenter is called in every case.
            if (onlinekeyList != null && onlinekeyList.Count > 0)
            {
                _taskId = _createResultService.GetSpItem(onlinekeyList[0]).Taskid;
            }
            UploadItemBarPresenter.IncrementUpdate(onlinekeyList);
        }

        /// <summary>
        /// 当上传宝贝进度增量更新完成之后需要做的事情
        /// </summary>
        private void _ItemUploadPresenter_CheckFinished()
        {
            // Runs when the upload bar presenter raises UploadItemFinished. It marks the shared
            // task AFTERUPLOAD, the state OperateTipsPresenter.StartNextStep maps to the upload
            // result screen. It then loads upload details for _taskId, the id remembered by
            // IncrementUpdate, rather than CommonData.Task.Id.
            Sp_task _task = CommonData.Task;
            _task.Uploadstate = (int)AmebaTypeEnum.AFTERUPLOAD;
            _task.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(_task);
            CommonData.Task = _task;
            IList<Sp_uploadTaskDetail> result = _createResultService.GetTaskDetail(_taskId);
            UploadResultPresenter.ShowView(result);
        }
        #endregion " 实现的接口方法 "
    }
}
