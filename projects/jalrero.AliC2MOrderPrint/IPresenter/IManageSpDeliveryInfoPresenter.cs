// IManageSpDeliveryInfoPresenter: the presenter interface of ManageSpDeliveryInfoPresenter, written from it and its callers (the order list's
// 特殊发货人 menu, ManageSpDeliveryInfoView and AddSPDeliveyInfoView); no part holds it.
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IManageSpDeliveryInfoPresenter
    {
        void Start();
        IList<Bill_deliveryAddress> GetDeliveryNameList(int shopid, string code);
        void DeleteDeliveryInfo(string buyerNick, int billType, int shopid);
        void Update(Bill_deliveryAddress deliveryAddress);
        void StartAddDeliveryInfoView();
        bool CheckSpNameRepeat(string spName, int shopid);
        void Dispose();
    }
}
