// IManageDeleveryPresenter: the presenter interface of ManageDeleveryPresenter, written from it and its callers (the members they call); no part of this tool holds it.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IManageDeleveryPresenter
    {
            void Delete(int id);
        void Dispose();
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        Sys_shop GetSysShop(int shopId);
        IList<BeanWithImg> GetSysShop();
        void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs);
        void OnUpdateOrInsertDeliveryAddresses( Bill_deliveryAddress billDeliveryAddress );
        void Refresh();
        void SetDefult(int id);
        void Start(out jalrero.AliC2MOrderPrint.DbEntity.Bill_deliveryAddress billDeliveryAddress);
        void Start();
    }
}
