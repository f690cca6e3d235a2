// IManageDeleveryPresenter: the presenter interface of ManageDeleveryPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IManageDeleveryPresenter
    {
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
        IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter { get; }
    }
}
