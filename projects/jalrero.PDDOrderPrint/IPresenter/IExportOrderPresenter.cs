// IExportOrderPresenter: the presenter interface of ExportOrderPresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IExportOrderPresenter
    {
        IList<int> ExportOrderIdList { get; set; }
        void Start();
        void Start(bool isDelete);
        void StartWaitSendOrder();
        void SettintExportColumns();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable();
        DataTable GetWaitSendOrderTable();
        void DeleteOrder();
    }
}
