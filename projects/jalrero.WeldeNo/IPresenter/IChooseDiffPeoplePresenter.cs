// IChooseDiffPeoplePresenter: the interface of ChooseDiffPeoplePresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IChooseDiffPeoplePresenter
    {
        IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter { get; }
        void Start(out Bill_deliveryAddress billDeliveryAddress, IList<int> shopIdList);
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
