/*
 * Serves order export by forwarding to the injected export data-access object. It lists the order
 * fields that can be exported, saves which fields are hidden and which are chosen, and fetches a
 * DataTable of export data for given order IDs. The service keeps no state between these calls
 * apart from the data-access reference and a settable tool code.
 */
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.IService;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using System.Data;
using Jalrero.OrderCommon.Common;

namespace jalrero.SelveFenOrderPrint.Service
{
    /// <summary>
    /// 订单管理服务接口
    /// </summary>
    public class ExportOrderService :CommonBaseService, IExportOrderService
    {
        /// <summary>
        /// 订单管理数据接口
        /// </summary>
        IExportOrderDao _dao;

        /// <summary>
        /// 初始化订单管理服务接口
        /// </summary>
        /// <param name="dao"></param>
        public ExportOrderService(IExportOrderDao dao)
        {
            _dao = dao;
           
        }

        /// <summary>
        /// 关联工具编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        ///  获取所有可导出的订单字段
        /// </summary>
        /// <returns></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            _dao.GetAllExportField();
            return _dao.GetAllExportField();
        }

        /// <summary>
        /// 保存订单是否导出信息
        /// </summary>
        /// <param name="hiddenFieldList"></param>
        /// <param name="choosedFieldList"></param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            // Both lists go to the data layer in one call, so the hidden fields and the chosen
            // fields are saved together.
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        /// <summary>
        /// 获取要导出的订单数据表
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            // The order IDs are passed on unchanged, and the returned table is built entirely by
            // the data layer.
            return  _dao.GetExportOrderTable(orderIdList);
        }
    }
}
