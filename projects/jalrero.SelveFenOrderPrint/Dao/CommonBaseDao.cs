// CommonBaseDao: the base of this tool's Daos (their database session), which no part of this tool holds; after the KS tool's copy.
// GetOrders: the orders of the given ids, which several of the daos read.
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.SelveFenOrderPrint.DbEntity;
using Renrafen.DataUtil;
using jalrero.SelveFenOrderPrint.Common;

namespace jalrero.SelveFenOrderPrint.Dao
{
    public class CommonBaseDao
    {
        /// <summary>
        /// 底层dao：工具数据库（工具代码和连接字符串由 CommonData.Initial 登记）
        /// </summary>
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(Renrafen.CommonUtil.DbTypeEnum.SqLite, CommonData.ConnString);
            }
        }

        /// <summary>
        /// 按id取订单（参数占位）；没有id时为空表
        /// </summary>
        protected IList<Bill_order> GetOrders(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<Bill_order>();
            }
            string list = string.Join(",", Enumerable.Range(0, ids.Count).Select(i => "{" + i + "}").ToArray());
            return Session.GetEntityListByWhere<Bill_order>("id in (" + list + ")", ids.Cast<object>().ToArray());
        }
    }
}
