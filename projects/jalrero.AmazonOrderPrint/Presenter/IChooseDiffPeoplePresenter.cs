// IChooseDiffPeoplePresenter: the presenter interface of ChooseDiffPeoplePresenter, in the Presenter namespace where the register and ChooseSalerPresenter name it; written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.View;
using jalrero.AmazonOrderPrint.DbEntity;
using System.Data;
using Renrafen.CommonUtil;
using System.Windows.Forms;

using jalrero.AmazonOrderPrint.IPresenter;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public interface IChooseDiffPeoplePresenter
    {
        IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter { get; }
        ChooseDiffPeopleView View { get; set; }
        void Start(out Bill_deliveryAddress billDeliveryAddress,IList<int> shopIdList);
        void Refresh();
        DataTable GetPeopleByShopId();
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        IList<BeanWithImg> GetSysShop();
        void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs);
        void ShowManageDelevery();
    }
}
