// IChooseDiffPeoplePresenter: the presenter interface of ChooseDiffPeoplePresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IChooseDiffPeoplePresenter
    {
        void Refresh();
        DataTable GetPeopleByShopId();
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
        void ShowManageDelevery();
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        void Start(out Bill_deliveryAddress billDeliveryAddress, IList<int> shopIdList);
    }
}
