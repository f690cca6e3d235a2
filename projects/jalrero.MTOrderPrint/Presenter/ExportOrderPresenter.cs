/*
 * Opens the order export dialogs and the export column settings dialog, and serves them data
 * through a constructor-supplied export service. ExportOrderIdList is public and selects the
 * orders for both table queries and for DeleteOrder, so it must be filled before those calls. Each
 * Start method builds a fresh view, attaches this presenter and shows it modally. DeleteOrder logs
 * the count and deletes through the batch delete service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace jalrero.MTOrderPrint.Presenter
{
    public class ExportOrderPresenter : CommonBasePresenter,IExportOrderPresenter
    {
        private IExportOrderService _exportOrderService;

        private IBatchDeleteOrderService _batchDeleteOrderService;
        /// <summary>
        /// Shared by GetExportOrderTable, GetWaitSendOrderTable and DeleteOrder, and never reset
        /// here, so a later call reuses the last list set.
        /// </summary>
        public IList<int> ExportOrderIdList { get; set; }

        public ExportOrderPresenter(IExportOrderService exportOrderService,
            IBatchDeleteOrderService batchDeleteOrderService)
        {
            _exportOrderService = exportOrderService;
            _batchDeleteOrderService = batchDeleteOrderService;
        }

        public void Start(bool isDelete)
        {
            ExportOrderView exportOrderView = new ExportOrderView();
            exportOrderView.ExportOrderPresenter = this;
            // isDelete is only handed to the view; the presenter itself does not branch on it.
            exportOrderView.IsDelete = isDelete;
            exportOrderView.ShowDialog();
        }

        public void StartWaitSendOrder()
        {
            ExportWaitSendOrdersView exportOrderView = new ExportWaitSendOrdersView();
            exportOrderView.ExportOrderPresenter = this;
            exportOrderView.ShowDialog();
        }

        public void SettintExportColumns()
        {
            ExportColumnSetView exportColumnSetView = new ExportColumnSetView();
            exportColumnSetView.ExportOrderPresenter = this;
            // The column view is filled with every export field from the service before it is
            // shown.
            exportColumnSetView.LoadAllColumns(_exportOrderService.GetAllExportField());
            exportColumnSetView.ShowDialog();
        }


        /// <summary>
        /// Both lists go to the service in one call, so hidden and chosen fields are saved
        /// together.
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList,choosedFieldList);
        }

      

        public DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }

        public DataTable GetWaitSendOrderTable()
        {
            return _exportOrderService.GetWaitSendOrderTable(ExportOrderIdList);
        }

        public void DeleteOrder()
        {
            // A null or empty list logs and deletes nothing. For three ids, the log records a
            // count of 3 and the service receives the same list.
            if (ExportOrderIdList != null && ExportOrderIdList.Count > 0)
            {
                Log.WriteLog("【拼多多】" + "使用导出并删除订单功能导出并删除"+ExportOrderIdList.Count + "个订单，时间：" + DateTime.Now.ToString());
                _batchDeleteOrderService.Delete(ExportOrderIdList);
            }
        }
    }
}
