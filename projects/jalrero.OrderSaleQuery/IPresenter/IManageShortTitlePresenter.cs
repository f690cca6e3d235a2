// IManageShortTitlePresenter: the interface of the order query tool's ManageShortTitlePresenter (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        ManageShortTitleView View { get; }
        void Start();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code,out Dictionary<string,string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
        void Dispose();
    }
}
