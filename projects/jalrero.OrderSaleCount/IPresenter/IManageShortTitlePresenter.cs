// IManageShortTitlePresenter: written from its implementer ManageShortTitlePresenter.cs (no part holds it).
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IView;
using jalrero.OrderSaleCount.View;
using jalrero.Tool;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        ManageShortTitleView View { get; }
        void Start();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string,string> dicShop);
        void DeleteOrder(int id);
        void Update(Dictionary<string, Bill_itemShortName> dicProductCode,Dictionary<string,string> dicProductName);
        void Update(Bill_orderProduct product, bool isDel);
        void Dispose();
    }
}
