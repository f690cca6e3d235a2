using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.IService
{
    /// <summary>
    /// 订单运单号间区间
    /// </summary>
    public interface ILogisticsNoCountService : IServiceBase
    {
        /// <summary>
        /// 通过运单号分割表找出对应sysId的LogisticsNoCount记录
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="pageNum"></param>
        /// <returns></returns>
        IList<Bill_LogisticsNoCounts> GetLogisticsNoCountList(int sysId, int pageNum);

        /// <summary>
        /// 通过运单号分割表找出对应sysId的分页总数
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        int GetTotalPageCount(int sysId, out int orderCount);

        /// <summary>
        /// 查询特定sysId的特定订单
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        Bill_LogisticsNoCounts GetLogisticsNoCountByOrderCode(int sysId, string orderCode);

        /// <summary>
        /// 插入或更新(有时候用作插入，要更新还得在运单表)
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="bill_LogisticsNoCount"></param>
        void InsertOrUpdateLogisticNoCount(int sysId, Bill_LogisticsNoCounts bill_LogisticsNoCount);

        /// <summary>
        /// 运单取消回库
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="sysId"></param>
        void UpdateOrderLogisticNoByCancel(IList<Bill_orders> listOrder, int sysId);

        /// <summary>
        /// 根据运单号查找订单列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        IList<Bill_orders> GetOrderByLogisticNo(int sysId, string logisticNo);

        /// <summary>
        /// 查询特定sysId的特定订单
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        Bill_orders GetOrderByOrderCode(int sysId, string orderCode);

        /// <summary>
        /// 单号查询，包括关键词模糊查询
        /// </summary>
        /// <param name="keyWord"></param>
        /// <param name="sysId"></param>
        /// <param name="logisticsno"></param>
        /// <returns></returns>
        IList<Bill_LogisticsNoCounts> GetLogisticsNoCountByOrderCodeList(string keyWord, int sysId,string logisticsno);

        /// <summary>
        /// 根据订单号删除
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="orderCodes"></param>
        void Delete(int sysId, string orderCodes);

        //根据id删除数据
        void Delete(int sysId);
    }
}
