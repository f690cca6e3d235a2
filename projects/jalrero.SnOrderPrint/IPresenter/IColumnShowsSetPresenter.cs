// IColumnShowsSetPresenter: the Suning tool's copy of the Vipshop tool's (projects/jalrero.VPHOrderPrint/IPresenter/IColumnShowsSetPresenter.cs); no Suning part holds it.
// IColumnShowsSetPresenter: the presenter interface of ColumnShowsSetPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IColumnShowsSetPresenter
    {
        DialogResult Start();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void Dispose();
    }
}
