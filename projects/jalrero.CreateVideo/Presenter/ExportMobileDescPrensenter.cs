/*
 * Starts the mobile description export through a shared export package presenter. When that
 * presenter reports completion, it sets CommonData.Task's upload state to 5, stamps the modify
 * time and saves the task. The export presenter is resolved once, given CommonData.ToolCode and
 * subscribed to ExportPackageFinished in the same step, so the handler is attached only once per
 * instance.
 */
using System;
using System.Collections.Generic;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.IService;
using Renrafen.Tool.ComModule.Export.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CreateVideo.Presenter
{
    public class ExportMobileDescPrensenter : IExportMobileDescPrensenter
    {
        private ISPTaskService _spTaskService;
        public ExportMobileDescPrensenter(ISPTaskService spTaskService)
        {
            _spTaskService = spTaskService;
        }
        public IExportPackagePresenter _exportPackagePresenter;
        public IExportPackagePresenter ExportPackagePresenter
        {
            get
            {
                if (_exportPackagePresenter == null)
                {
                    // Subscribing inside the null check keeps repeated property reads from adding
                    // the finish handler again.
                    _exportPackagePresenter = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    _exportPackagePresenter.ToolCode = CommonData.ToolCode;
                    _exportPackagePresenter.ExportPackageFinished += new ExportFinished(ExportPackageFinished);
                }
                return _exportPackagePresenter;
            }
        }
        public ISelectShopAndItemPresenter SelectShopAndItemPresenter
        {
            get
            {
                // Not cached: each access asks ObjectGetter again.
                return ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>();
            }
        }
        public void Start(List<int> itemIdList, int sysId, string outputFilePath)
        {
            ToolViewBase toolViewBase = CommonData.ToolView;
            if (toolViewBase != null)
            {
                // The export view is embedded only when a tool window is present; the export
                // starts either way.
                toolViewBase.DisplayView(this.ExportPackagePresenter.DisplayView);
            }
            // The folder path is the file path with ".csv" removed, so "D:\out\list.csv" gives
            // "D:\out\list". Every occurrence is removed, not just a trailing one.
            string outfolderpath = outputFilePath.Replace(".csv", "");
            this.ExportPackagePresenter.StartWirelessDesc(itemIdList, 1, outputFilePath, outfolderpath);
        }
        public void ExportPackageFinished(IList<int> listItemId)
        {
            //将当前状态改为导出状态
            Sp_task task = CommonData.Task;
            task.Uploadstate = 5;
            task.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(task);
            CommonData.Task = task;
        }
        public void GoHomePage()
        {
            this.SelectShopAndItemPresenter.ShowView();
        }
    }
}
