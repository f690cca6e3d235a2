// IManageDeleveryPresenter: the presenter interface of ManageDeleveryPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IManageDeleveryPresenter
    {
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
        Bill_deliveryAddress GetDeliveryInfoByShopId(int id);
        void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }
}
