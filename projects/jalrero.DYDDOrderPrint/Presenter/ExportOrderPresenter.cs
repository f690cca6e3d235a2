/*
 * Opens the order-export dialog in one of two modes and gives it data tables built by the export
 * service. The view receives this presenter and a type flag: 0 when it exports the orders in
 * ExportOrderIdList, 1 when it exports an order list passed in by the caller. The same presenter
 * also opens the column-setup dialog and passes the chosen and hidden field lists to the service
 * to be saved.
 */
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.View;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.DbEntity;
using System.Data;
namespace jalrero.DYDDOrderPrint.Presenter
{
    public class ExportOrderPresenter : CommonBasePresenter, IExportOrderPresenter
    {
        IExportOrderService _exportOrderService;
        /// <summary>
        /// The caller must set this before the type-0 dialog asks GetExportOrderTable for data,
        /// because nothing in this class assigns it.
        /// </summary>
        public IList<int> ExportOrderIdList { get; set; }
        public IList<Bill_order> _listOrder { get; set; }

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }
        /// <summary>
        /// 订单发货对应的导出
        /// </summary>
        public void Start()
        {
            ExportOrderView view = new ExportOrderView
                                       {
                                           ExportOrderPresenter = this,
                                           type = 0,
                                       };

            view.ShowDialog();
        }
        /// <summary>
        /// 列表中的批量导出
        /// </summary>
        /// <param name="listOrder"></param>
        public void Start(IList<Bill_order> listOrder)
        {
            ExportOrderView view = new ExportOrderView
            {
                ExportOrderPresenter = this,
                type = 1
            };
            // Stored before ShowDialog so that the modal view can read it through
            // GetExportListOrderTable while it is open.
            _listOrder = listOrder;
            view.ShowDialog();
        }
        public void SettintExportColumns()
        {
            ExportColumnSetView view = new ExportColumnSetView(){ExportOrderPresenter = this};
            view.LoadAllColumns(_exportOrderService.GetAllExportField());
            view.ShowDialog();

        }

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        public DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }

        public DataTable GetExportListOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(_listOrder);
        }

       
    }
}
