// IBatchSendItemService: the interface of the tool's BatchSendItemService, which the order list presenter calls (no part holds either).
using System.Collections.Generic;
using jalrero.PelvaRix.DbEntity;

namespace jalrero.PelvaRix.IService
{
    public interface IBatchSendItemService
    {
        List<SendItemStateEntity> SendItem(IList<Bill_order> listOrder);
    }
}
