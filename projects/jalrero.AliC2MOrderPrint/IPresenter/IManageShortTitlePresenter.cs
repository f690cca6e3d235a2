// IManageShortTitlePresenter: the presenter interface of ManageShortTitlePresenter, written from it and its callers (the members they call); no part of this tool holds it.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IManageShortTitlePresenter
    {
            IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product,bool isDel);
            void Dispose();
        void Start();
    }
}
