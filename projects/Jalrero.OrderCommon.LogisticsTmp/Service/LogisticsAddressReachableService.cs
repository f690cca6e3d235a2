using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.LogisticsTmp.Service
{
    /// <summary>
    /// 地址可达（智能检测）业务逻辑层：LogisticsAddressReachablePresenter takes it; the presenter checks reachability itself
    /// (cainiao.reachable.batchjudge), so of this service only the sender address is read from the module's Dao.
    /// </summary>
    public class LogisticsAddressReachableService : ILogisticsAddressReachableService, IServiceBase
    {
        private IDefaultProvinceDao _dao;

        public LogisticsAddressReachableService(IDefaultProvinceDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// Only the presenter's CheckLogistics names it, and nothing calls that; no caller tells what the answer holds.
        /// </summary>
        public List<Top.Api.Domain.AddressReachableResult> LogisticsAddressReachable(Bill_orders order, int shopid)
        {
            throw new NotSupportedException("LogisticsAddressReachable: 智能检测走 cainiao.reachable.batchjudge（LogisticsAddressReachablePresenter）");
        }

        public Bill_delivery GetBillDeliveryAddress(int sysId, int id)
        {
            return _dao.GetBillDeliveryAddress(sysId, id);
        }
    }
}
