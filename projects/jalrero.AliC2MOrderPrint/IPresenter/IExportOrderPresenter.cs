// IExportOrderPresenter: the presenter interface of ExportOrderPresenter, written from it and its callers (the members they call); no part of this tool holds it.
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
    public interface IExportOrderPresenter
    {
            IList<int> ExportOrderIdList { get; set; }
        DataTable GetExportOrderTable();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        void SettintExportColumns();
        void Start(Boolean isDelete);
            void DeleteOrder();
    }
}
