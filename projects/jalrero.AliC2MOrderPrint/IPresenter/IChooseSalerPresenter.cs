// IChooseSalerPresenter: the presenter interface of ChooseSalerPresenter, written from it and its callers (the members they call); no part of this tool holds it.
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IChooseSalerPresenter
    {
            void ChooseDiffPeople(out Bill_deliveryAddress billDeliveryAddress);
        Bill_deliveryAddress GetDefaultAddress();
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetShopDefault(int shopId);
        void OnChooseDeliver(out Bill_deliveryAddress bill);
            Dictionary<string, Dictionary<string, IList<Bill_order>>> SaveOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo);
        IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave);
        IList<Bill_order> SaveOrder(IList<Bill_order> orderList);
        Dictionary<string, IList<Bill_order>> SaveOrder(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void Start(XtraUserControl chooseSalerView,IList<int> shopIdList);
            string Check();
    }
}
