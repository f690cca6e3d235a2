/*
 * Passes export requests straight to the injected export DAO and returns the DataTable it builds
 * from the given send logs and send state; the service adds no logic of its own.
 */
using System.Collections.Generic;
using jalrero.OrderCRM.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using System.Data;
using Renrafen.DataUtil;

namespace jalrero.OrderCRM.Service
{
    /// <summary>
    /// 导出订单service
    /// </summary>
    public class ExportOrderService : IExportOrderService
    {
        private IExportOrderDao _dao;
        public ExportOrderService(IExportOrderDao dao)
        {
            this._dao = dao;
        }

        public string ToolCode { get; set; }
        /// <summary>
        /// 获取订单创建后导出的list
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public DataTable GetExportOrderTable(IList<SMSSendLog> orderIdList,int sendState)
        {
            // Both the send-log list and sendState are passed through unchanged, so any filtering
            // is done by the DAO.
            return _dao.GetExportOrderTable(orderIdList,sendState);
        }
    }
}
