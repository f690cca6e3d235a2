// IManageShortTitlePresenter: the presenter interface of ManageShortTitlePresenter, written from it and its callers (no part holds it).
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Collections.Generic;

namespace jalrero.AmazonOrderPrint.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        void Start();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code,out Dictionary<string,string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
        void Dispose();
    }
}
