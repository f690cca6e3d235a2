/*
 * Backs the export-orders dialog and the export-column settings dialog. The caller sets
 * ExportOrderIdList before Start. The export view then calls back for GetExportOrderTable and,
 * when IsDelete is set, for DeleteOrder, and both act on that same list. Column choices are loaded
 * from and saved through the export service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.AliC2MOrderPrint.View;
using RenrafenCommonUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    using DbEntity;
    using Common;
    using IPresenter;

    public class ExportOrderPresenter : CommonBasePresenter, IExportOrderPresenter
    {
        #region 构造
        public ExportOrderPresenter(IExportOrderService exportOrderService, IBatchDeleteOrderService batchDeleteOrderService)
        {
          _exportOrderService = exportOrderService;
          _batchDeleteOrderService = batchDeleteOrderService;
        }
        #endregion

        #region Property
        private IExportOrderService _exportOrderService;
        private IBatchDeleteOrderService _batchDeleteOrderService;
        /// <summary>
        /// Ids of the orders to export, and to delete after export; it must be set before the
        /// dialog asks for the table.
        /// </summary>
        public IList<int> ExportOrderIdList { get; set; }

        #endregion

        #region function

        //开始
        public void Start(Boolean isDelete)
        {
            // A new view is built on every call, so each Start opens a fresh dialog carrying this
            // call's delete flag.
            ExportOrderView exportOrderView = new ExportOrderView();
            exportOrderView.ExportOrderPresenter = this;
            exportOrderView.IsDelete=isDelete;
            exportOrderView.ShowDialog();
        }

        //订单导出设置
        public void SettintExportColumns()
        {
            ExportColumnSetView exportColumnSetView = new ExportColumnSetView();
            exportColumnSetView.ExportOrderPresenter = this;
            // The settings view starts from every exportable field the service returns, and its
            // choices come back through SaveExportField.
            exportColumnSetView.LoadAllColumns(_exportOrderService.GetAllExportField());
            exportColumnSetView.ShowDialog();
        }

        //保存设置
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);

        }

        public DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        public void DeleteOrder()
        {
            // A null or empty list means nothing is logged or deleted; otherwise the count and
            // time are logged before deleting, so 5 ids give one log line that mentions 5.
            if (ExportOrderIdList!=null&&ExportOrderIdList.Count>0)
            {

                Log.WriteLog("【阿里】使用导出并删除订单功能导出并删除" + ExportOrderIdList.Count.ToString()  + "个订单，时间：" + System.DateTime.Now.ToString());
                _batchDeleteOrderService.Delete(ExportOrderIdList);
            }
        }

        
        #endregion
    }
}
