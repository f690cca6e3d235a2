/*
 * Service contract that checks one order against a shop id, returning a list of Top.Api
 * AddressReachableResult, and fetches a delivery record.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
namespace Jalrero.OrderCommon.LogisticsTmp.IService
{
    public interface ILogisticsAddressReachableService : IServiceBase
    {
        System.Collections.Generic.List<Top.Api.Domain.AddressReachableResult> LogisticsAddressReachable(Jalrero.OrderCommon.Common.DbEntity.Bill_orders order, int shopid);
        Bill_delivery GetBillDeliveryAddress(int sysId, int id);
    }
}
