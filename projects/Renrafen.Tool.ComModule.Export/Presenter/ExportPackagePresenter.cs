// Renrafen.Tool.ComModule.Export.Presenter.ExportPackagePresenter: exports the chosen items with their mobile descriptions through the module's ExportPackageService, showing its progress in the module's ExportPackageView.
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Export.IPresenter;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.View;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Export.Presenter
{
    public class ExportPackagePresenter : IExportPackagePresenter, IPresenterBase
    {
        private readonly IExportPackageService _exportPackageService;
        private ExportPackageView _view;
        private IList<int> _itemIdList;

        public ExportPackagePresenter(IExportPackageService exportPackageService)
        {
            _exportPackageService = exportPackageService;
            _exportPackageService.ProgressChanged += entity => ((ExportPackageView)DisplayView).SetCurrentProgress(entity.CurValue, entity.ProgressInfo);
            _exportPackageService.ExportCompleted += ExportCompleted;
        }

        public string ToolCode
        {
            get { return _exportPackageService.ToolCode; }
            set { _exportPackageService.ToolCode = value; }
        }

        public event ExportFinished ExportPackageFinished;

        public UserControl DisplayView
        {
            get { return _view ?? (_view = new ExportPackageView()); }
        }

        public int SuccessCount { get; private set; }

        public int FailureCount { get; private set; }

        /// <summary>
        /// 导出所给商品（含手机详情）到 fileName，图片放在 photoPath
        /// </summary>
        public void StartWirelessDesc(IList<int> itemIdList, int sysId, string fileName, string photoPath)
        {
            _itemIdList = itemIdList;
            ((ExportPackageView)DisplayView).InitialView("正在导出数据包,请稍候...", itemIdList.Count, 0);
            _exportPackageService.StartExport((SysEnum)sysId, itemIdList, fileName, photoPath, false, true);
        }

        private void ExportCompleted(int successCount, int failureCount)
        {
            SuccessCount = successCount;
            FailureCount = failureCount;
            if (ExportPackageFinished != null)
            {
                ExportPackageFinished(_itemIdList);
            }
        }
    }
}
