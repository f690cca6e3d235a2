/*
 * Holds the export parameters that PrintInfoPresenter sets: system id, selected ids, column names
 * and filter. It opens the modal export view with itself attached. The source string picks the
 * path through IExportLogService. Right-click export uses the selected id list, and any other
 * source uses the filter with an export part index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using Jalrero.OrderCommon.PrintInfo.IService;
using Jalrero.OrderCommon.PrintInfo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Jalrero.OrderCommon.PrintInfo.Presenter
{
    public class ExportLogPresenter : CommonBasePresenter, IExportLogPresenter
    {
        private IExportLogService _exportLogService;
        public int sysId{ get; set; }

        public IList<int> ExportLogIdList { get; set; }

        public IList<string> ColNameList { get; set; }

        public PrintInfoEntity printInfoEntity { get; set; }

        public ExportLogPresenter(IExportLogService exportLogService)
        {
            this._exportLogService = exportLogService;
        }

        public void Start(string ExportSource)
        {
            ExportLogView exportLogView = new ExportLogView() { ExportLogPresenter = this };
            exportLogView.InitalView(ExportSource);
            exportLogView.ShowDialog();
        }


        /// <summary>
        /// Only the exact text "右键导出" chooses the id-list export, and Index is ignored on that
        /// path.
        /// </summary>
        public DataTable GetExportLogTable(string ExportSource, int Index)
        {
            if (ExportSource == "右键导出")
            {
                return _exportLogService.GetExportLogTable(sysId, ExportLogIdList, ColNameList);
            }
            else
            {
                return _exportLogService.GetExportLogTable(sysId, printInfoEntity, Index, ColNameList);
            }
        }

        public int GetExportLogTotal()
        {
            return _exportLogService.GetExportLogTotal(sysId, printInfoEntity);
        }
    }
}
