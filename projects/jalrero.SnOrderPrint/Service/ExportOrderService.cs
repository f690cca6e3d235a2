/*
 * Supports order export: it reads the export field list, saves which fields are hidden or chosen,
 * and builds the DataTable of order data for a list of order ids. Each call forwards to the
 * IExportOrderDao passed to the constructor, and construction also runs the CommonBaseService base
 * constructor.
 */
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Data;
using Renrafen.ToolBox.Tool;
namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// 导出订单服务类
    /// </summary>
    public class ExportOrderService : CommonBaseService, IExportOrderService
    {

        #region 变量


        /// <summary>
        /// 导出订单数据层
        /// </summary>
        private readonly IExportOrderDao _dao;

        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="dao">导出订单数据层</param>
        public ExportOrderService(IExportOrderDao dao)
            : base()
        {
            _dao = dao;
        }



        #endregion

        #region 属性

        /// <summary>
        /// 订单导出工具编号SnOrderPrint
        /// </summary>
        public string ToolCode { get; set; }

        #endregion

        #region 实现 IExportOrderService 接口


        /// <summary>
        /// 获得所有的Bill_exportField
        /// </summary>
        /// <returns></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            _dao.GetAllExportField();
            return _dao.GetAllExportField();

        }

        /// <summary>
        /// 保存要显示隐藏的数据
        /// </summary>
        /// <param name="hiddenFieldList"></param>
        /// <param name="choosedFieldList"></param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            // The hidden and chosen lists are saved in one DAO call, so the two sets are written
            // together.
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        /// <summary>
        /// 获得要导出的数据
        /// </summary>
        /// <param name="orderIdList"></param>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            // The table's columns and rows are decided by the DAO for the given order ids.
            return _dao.GetExportOrderTable(orderIdList);
        }

        #endregion
    }
}
