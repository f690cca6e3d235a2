/*
 * Handles exporting orders. The caller sets ExportOrderIdList and calls Start, which opens the
 * export dialog linked to this presenter. Field configuration opens a second dialog preloaded with
 * every export field. Saving fields and building the export DataTable are passed straight to
 * IExportOrderService.
 */
using System.Collections.Generic;
 
using System.Data;
 
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Presenter
{
    public class ExportOrderPresenter : CommonBasePresenter, IExportOrderPresenter
    {
        private readonly IExportOrderService _exportOrderService;
        /// <summary>
        /// 导出订单的列表
        /// </summary>
        public IList<int> ExportOrderIdList { get; set; }

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }


        public void Start()
        {
            // A new view is built on every Start and is not kept, unlike the cached views of other
            // presenters.
            ExportOrderView exportOrderView =
                new ExportOrderView
                    {
                        ExportOrderPresenter = this
                    };
            exportOrderView.ShowDialog();
        }

        /// <summary>
        /// 设置导出字段
        /// </summary>
        public void SettintExportColumns()
        {
            // The column-setting dialog also gets a link to this presenter before the fields are
            // loaded.
            ExportColumnSetView columnSetView = new ExportColumnSetView();
            columnSetView.ExportOrderPresenter = this;
            IList<Bill_exportField> fields = _exportOrderService.GetAllExportField();
            columnSetView.LoadAllColumns(fields);
            columnSetView.ShowDialog();
        }

        /// <summary>
        /// 保存导出字段
        /// </summary>
        /// <param name="hiddenFieldList"></param>
        /// <param name="choosedFieldList"></param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            // Hidden and chosen fields are saved together in one service call.
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        /// <summary>
        /// 获取导出订单数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetExportOrderTable()
        {
            // The table contains only the orders whose ids are in ExportOrderIdList at the time of
            // the call.
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }
    }
}
