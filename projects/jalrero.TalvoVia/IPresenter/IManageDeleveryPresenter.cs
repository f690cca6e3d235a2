// IManageDeleveryPresenter: the presenter interface of ManageDeleveryPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IManageDeleveryPresenter
    {
        ManageDeleveryView View { get; }
        IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter { get; }
        void Start(out Bill_deliveryAddress billDeliveryAddress);
        void Start();
        void Refresh();
        Sys_shop GetSysShop(int shopId);
        IList<BeanWithImg> GetSysShop();
        void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs);
        void Dispose();
        void Delete(int id);
        void SetDefult(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }
}
