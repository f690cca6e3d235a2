/*
 * Drives an export window. The view gets this presenter as its back-reference, and Start shows the
 * rows. OnExprot disables the buttons, resets the progress bar and starts the export on a lazily
 * created package service. The service's progress and completion events come back to the two
 * handlers, which update the bar, re-enable the buttons and show a success/failure summary. A
 * batch-edit flag set by the second Start overload decides which StartExport overload is used.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Renrafen.CommonUtil;

using Renrafen.Tool.ComModule.Export.Dao;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.Service;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.Upload.IView;

namespace Renrafen.Tool.ComModule.Upload.Presenter
{
    public class ExportPresenter : CommonBasePresenter, IExportPresenter
    {
        private IExportView _exportView = null;

        /// <summary>
        /// The service is created on first access, given the current ToolCode, and wired to both
        /// handlers. ToolCode is copied only at that moment, and the service is never passed to
        /// RegisterService, so a later ToolCode change does not reach it.
        /// </summary>
        public IExportPackageService ExportPackageService
        {
            get
            {
                if (_exportPackageService == null)
                {
                    _exportPackageService = ObjectGetter.GetService<IExportPackageService>();
                    _exportPackageService.ToolCode = ToolCode;
                    _exportPackageService.ProgressChanged += new ProgressChangedEventHandler(_exportPackageService_ProgressChanged);
                    _exportPackageService.ExportCompleted += new ExportCompletedEventHandler(_exportPackageService_IExportCompleted);
                }
                return _exportPackageService;
            }
            // A service assigned here is used as given: the handler wiring in the getter is
            // skipped, so its progress and completion events are not observed by this presenter.
            set { _exportPackageService = value; }
        }
        private IExportPackageService _exportPackageService = null;


        /// <summary>
        /// Stays false unless the two-argument Start sets it. It persists for the presenter's
        /// lifetime and picks the StartExport overload in OnExprot.
        /// </summary>
        private bool isBatchEdit = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="exportView">导出商品模型</param>
        public ExportPresenter(IExportView exportView)
        {
            _exportView = exportView;
            // The view keeps a reference back to this presenter so its own events can call
            // OnExprot.
            _exportView.Presenter = this;
        }
        /// <summary>
        /// 启动Presenter
        /// </summary>
        public void Start(IList<Renrafen.Tool.ComModule.Upload.ViewEntity.ExportViewEntity> exportViewEntityList)
        {
            _exportView.ShowView(exportViewEntityList);
        }

        public void Start(IList<Renrafen.Tool.ComModule.Upload.ViewEntity.ExportViewEntity> exportViewEntityList,bool isBatchEdit)
        {
            this.isBatchEdit = isBatchEdit;
            _exportView.ShowView(exportViewEntityList);
        }

       
        /// <summary>
        /// 导出商品事件响应方法
        /// </summary>
        /// <param name="exportEnum">导出平台，天猫</param>
        /// <param name="itemIdList">商品ID列表</param>
        /// <param name="fileName">文件名</param>
        /// <param name="photoPath">照片路径</param>
        public void OnExprot(SysEnum exportEnum, IList<int> itemIdList, string fileName, string photoPath, bool taobao5CSV)
        {
            _exportView.SetBtnEnable(false);
            // The bar starts at 0 of 1 until the first progress event replaces both values.
            _exportView.InitialProgressView("正在导出数据，请稍候...", 1, 0);
            if (isBatchEdit)
            {
                // The batch path passes the flag and an extra true. Otherwise the shorter overload
                // is used.
                ExportPackageService.StartExport(exportEnum, itemIdList, fileName, photoPath, taobao5CSV, isBatchEdit,true);
            }
            else
            {
                ExportPackageService.StartExport(exportEnum, itemIdList, fileName, photoPath, taobao5CSV);
            }
        }

       

        /// <summary>
        /// Returns null when the view is not a UserControl, because the as-cast does not throw.
        /// </summary>
        UserControl IExportPresenter.ExportView
        {
            get { return _exportView as UserControl; }
        }

        /// <summary>
        /// 导出进度条事件委托响应方法
        /// </summary>
        /// <param name="viewEntity">进度条的数据实体</param>
        void _exportPackageService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _exportView.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        /// <summary>
        /// The bar is filled to the total. For example, 3 successes and 1 failure set it to 4 of 4.
        /// The form closes only when the summary box returns OK.
        /// </summary>
        void _exportPackageService_IExportCompleted(int successCount, int failureCount)
        {
            int totalCount = successCount + failureCount;
            _exportView.SetBtnEnable(true);
            _exportView.SetCurrentProgress(totalCount, totalCount, string.Empty, "导出完成");
            DialogResult dialogResult = XtraMessageBox.Show(string.Format("成功了{0}条,失败了{1}条", DataConvert.ToString(successCount), DataConvert.ToString(failureCount)), "导出商品");
            if (dialogResult == DialogResult.OK)
            {
                _exportView.CloseForm();
            }
        }
    }
}
