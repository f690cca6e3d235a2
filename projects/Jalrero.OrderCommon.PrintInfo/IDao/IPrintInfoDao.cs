using System.Collections.Generic;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.PrintInfo.IDao
{
    /// <summary>
    /// 打印信息Dao接口
    /// </summary>
    public interface IPrintInfoDao : IDaoBase
    {
        /// <summary>
        /// 保存打印信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="printSaveList"></param> 
        void Insert(int sysId, IList<PrintInfoSaveEntity> printSaveList);

        /// <summary>
        /// 根据条件获取打印信息的数量
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="printInfoEntity"></param>
        /// <returns></returns>
        int GetPrintInfoListCount(int sysId, PrintInfoEntity printInfoEntity);

        /// <summary>
        /// 根据条件获取打印信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="printInfoEntity"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        IList<Bill_printInfo> GetPrintInfoList(int sysId, PrintInfoEntity printInfoEntity, int pageNum, int pageSize);

        /// <summary>
        /// 通过订单编号返回打印信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        Bill_printInfo GetPrintInfoByOrderCode(int sysId, string orderCode);
        /// <summary>
        /// 判断sqlite运行环境
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        bool CheckSqliteEnvironment(int sysId);

        /// <summary>
        ///通过订单编号查询打印数据日志列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="orderocde">订单编号</param>
        /// <returns></returns>
        IList<Bill_printInfo> GetListEntityByOrderCode(int sysId, string orderocde);
    }
}
