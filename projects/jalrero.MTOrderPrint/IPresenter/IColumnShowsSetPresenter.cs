// IColumnShowsSetPresenter: the presenter interface of ColumnShowsSetPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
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
    public interface IColumnShowsSetPresenter
    {
        DialogResult Start();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void Dispose();
    }
}
