// IChooseDiffPeoplePresenter: the interface of ChooseDiffPeoplePresenter, written from ChooseSalerPresenter's and ChooseDiffPeopleView's calls
// (part 186, 223) after the Kuaishou tool's (no part holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IChooseDiffPeoplePresenter
    {
        void Start(out Bill_deliveryAddress billDeliveryAddress, IList<int> shopIdList);
        void Refresh();
        DataTable GetPeopleByShopId();
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        void ShowManageDelevery();
    }
}
