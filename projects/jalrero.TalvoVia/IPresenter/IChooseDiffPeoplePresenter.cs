// IChooseDiffPeoplePresenter: the presenter interface of ChooseDiffPeoplePresenter, in the Presenter namespace where the register and ChooseSalerPresenter name it; written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.TalvoVia.IService;
using Renrafen.ToolBox.Common;
using jalrero.TalvoVia.View;
using jalrero.TalvoVia.DbEntity;
using System.Data;
using Renrafen.CommonUtil;
using System.Windows.Forms;

using jalrero.TalvoVia.IPresenter;

namespace jalrero.TalvoVia.Presenter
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
