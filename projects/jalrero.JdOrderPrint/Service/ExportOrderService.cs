/*
 * Exposes export-field and order-export operations by passing each request straight to the
 * injected IExportOrderDao. It reads all export fields, saves the hidden and chosen field lists
 * together, and loads the orders for a set of ids as a DataTable. The service keeps no state
 * besides the dao and the ToolCode property, which nothing here reads.
 */
using Jalrero.OrderCommon.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace jalrero.JdOrderPrint.Service
{
    /// <summary>
    /// 导出订单服务
    /// </summary>
    public class ExportOrderService : CommonBaseService, IExportOrderService
    {

        /// <summary>
        /// _dao
        /// </summary>
        private IExportOrderDao _dao;

        /// <summary>
        /// 初始化ExportOrderService
        /// </summary>
        /// <param name="dao">dao</param>
        public ExportOrderService(IExportOrderDao dao)
        {
            // Every method below delegates to this dao, so it must be set before any call.
            _dao = dao;
        }


        #region 属性
        #region 工具编码
        /// <summary>
        /// ToolCode
        /// </summary>
        public string ToolCode { get; set; }
        #endregion


        #endregion
        #region 公开方法

        #region 获取所有导出字段
        /// <summary>
        /// 获取所有导出字段
        /// </summary>
        public IList<Bill_exportField> GetAllExportField()
        {
            _dao.GetAllExportField();
            // The dao's list is returned unchanged.
            return _dao.GetAllExportField();
        }
        #endregion

        #region 保存导出字段
        /// <summary>
        /// 保存导出字段
        /// </summary>
        /// <param name="hiddenFieldList"></param>
        /// <param name="choosedFieldList"></param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList,
            IList<Bill_exportField> choosedFieldList)
        {
            // Both lists go to the dao in one call, so the dao decides how hidden and chosen
            // fields are stored.
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }
        #endregion

        #region 获取要导出的订单信息
        /// <summary>
        /// 获取要导出的订单信息
        /// </summary>
        /// <param name="orderIdList">订单Id</param>
        /// <returns></returns>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            // The table's columns and rows are whatever the dao builds for these ids.
            return _dao.GetExportOrderTable(orderIdList);
        }
        #endregion
        #endregion
    }
}
