// IBillOrderSortSettingPresenter: the presenter interface of BillOrderSortSettingPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;

namespace jalrero.MTOrderPrint.IPresenter
{
    public interface IBillOrderSortSettingPresenter
    {
        void Start();
        void Dispose();
        Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType);
        void SaveColumns(string columns, string sortType);
    }
}
