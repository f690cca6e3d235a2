// IExportOrderPresenter: written from its implementer (ExportOrderPresenter.cs): its public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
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
    public interface IExportOrderPresenter
    {
        IList<int> ExportOrderIdList { get; set; }
        void Start(bool isDelete);
        void StartWaitSendOrder();
        void SettintExportColumns();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable();
        DataTable GetWaitSendOrderTable();
        void DeleteOrder();
    }
}
