// IBatchSendItemService: the purchase-order send (发货) that BatchSendItemPresenter calls; no part of this tool holds it or an implementer, written from its caller.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IService
{
    public interface IBatchSendItemService
    {
        IList<Bean> GetShipCompanies();
        string SendItem(Bill_order order, string companyCode, string outSid);
    }
}
