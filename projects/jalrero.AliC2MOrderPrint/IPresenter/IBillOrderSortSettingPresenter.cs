// IBillOrderSortSettingPresenter: no part of this tool holds it; written after the Taobao order tool's IBillOrderSortSettingPresenter (projects/jalrero.OrderPrint/IPresenter/IBillOrderSortSettingPresenter.cs), in this tool's namespace.
// IBillOrderSortSettingPresenter: the presenter interface of BillOrderSortSettingPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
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
    public interface IBillOrderSortSettingPresenter
    {
        void Start();
        void Dispose();
        Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType);
        void SaveColumns(string columns, string sortType);
    }
}
