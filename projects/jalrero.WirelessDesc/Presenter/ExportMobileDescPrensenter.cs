/*
 * Runs the final export step. Start shows the shared export-package view in the tool window and
 * asks it to write the wireless descriptions to a CSV path plus a matching folder. When that
 * export presenter raises its finished event, the current task is set to Uploadstate 5, and a
 * result view shows the success and failure counts. GoHomePage goes back to shop selection.
 */
using System.Collections.Generic;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;
using Renrafen.Tool.ComModule.Export.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.WirelessDesc.Presenter
{
    /// <summary>
    /// 导出无线店铺Presenter
    /// </summary>
    public class ExportMobileDescPrensenter : IExportMobileDescPrensenter
    {
        #region private
        private ISPTaskService _spTaskService;
        public IExportPackagePresenter _exportPackagePresenter;
        private ExportCSVView _exportCSVView;
        #endregion

        /// <summary>
        /// 导出无线店铺构造函数
        /// </summary>
        /// <param name="spTaskService"></param>
        public ExportMobileDescPrensenter(ISPTaskService spTaskService)
        {
            _spTaskService = spTaskService;
        }

        #region props

        public IExportPackagePresenter ExportPackagePresenter
        {
            get
            {
                if (_exportPackagePresenter == null)
                {
                    _exportPackagePresenter = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    // Tool code and the finished-event subscription are set only when the
                    // presenter is first fetched, so ExportPackageFinished is attached once.
                    _exportPackagePresenter.ToolCode = CommonData.ToolCode;
                    _exportPackagePresenter.ExportPackageFinished += new ExportFinished(ExportPackageFinished);
                }
                return _exportPackagePresenter;
            }
        }

        public ExportCSVView ExportCSVView
        {
            get
            {
                if (_exportCSVView == null)
                {
                    _exportCSVView = new ExportCSVView();
                    // The view gets a back-reference to this presenter so its buttons can call
                    // GoHomePage and other members.
                    _exportCSVView.ExportMobileDescPrensenter = this;
                }
                return _exportCSVView;
            }
        }

        public ISelectShopAndItemPresenter SelectShopAndItemPresenter
        {
            get
            {
                // Fetched from ObjectGetter on every read instead of being kept in a field.
                return ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>();
            }
        }
        #endregion

        /// <summary>
        /// 参数化无线详情Presenter
        /// </summary>
        /// <param name="itemIdList">创建无线详情所有的商品的id</param>
        /// <param name="sysId">系统编号。要生成无线详情的系统</param>
        /// <param name="outputFilePath"></param>
        public void Start(List<int> itemIdList, int sysId, string outputFilePath)
        {
            var toolView = CommonData.ToolView;
            // With no tool view the export still runs, only its display view is not shown.
            if (toolView != null)
            {
                toolView.DisplayView(ExportPackagePresenter.DisplayView);
            }
            // The folder path is the file path with ".csv" removed, for example "D:\out\items.csv"
            // becomes "D:\out\items". Every occurrence is removed, not only the ending.
            var folderPath = outputFilePath.Replace(".csv", "");
            ExportPackagePresenter.StartWirelessDesc(itemIdList, 1, outputFilePath, folderPath);
        }

        /// <summary>
        /// 参数化无线详情Presenter导出包完成
        /// </summary>
        /// <param name="listItemId"></param>
        public void ExportPackageFinished(IList<int> listItemId)
        {
            Sp_task curTask = CommonData.Task;
            // Uploadstate 5 is the value StartWirelessDescPresenter treats as a finished task, so
            // the next launch starts again from shop selection.
            curTask.Uploadstate = 5;
            curTask.Modifytime = System.DateTime.Now;
            _spTaskService.UpdateTask(curTask);
            CommonData.Task = curTask;
            ExportCSVView.ShowView();
            // Reads the counts through the backing field, which is set because this handler only
            // runs on a presenter created by the ExportPackagePresenter getter.
            _exportCSVView.InitalData(_exportPackagePresenter.SuccessCount,_exportPackagePresenter.FailureCount);
        }

        /// <summary>
        /// 回首页
        /// </summary>
        public void GoHomePage()
        {
            SelectShopAndItemPresenter.ShowView();
        }

    }
}
