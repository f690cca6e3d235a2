// IManageShortTitleService: the interface of ManageShortTitleService, written from that implementer (no part of this tool holds it).
using System;
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.IDao;
using jalrero.ZZPTOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        System.Collections.Generic.IList<jalrero.ZZPTOrderPrint.DbEntity.Bill_orderProduct> GetBillOrderProducts(Int32 id, string code, out Dictionary<string,string> dicShop);
        void DeleteOrder(Int32 id);
        void Update(jalrero.ZZPTOrderPrint.DbEntity.Bill_orderProduct product);
    }
}
