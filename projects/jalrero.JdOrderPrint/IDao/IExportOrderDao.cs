// IExportOrderDao: written from its implementer (ExportOrderDao.cs), the members it offers publicly.
using BeltaRel.domain.order;
using BeltaRel.request.order;
using BeltaRel.response.order;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using RenrafenDataUtil;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IExportOrderDao
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
        bool GetOneOrderDecrypt(Bill_order order, ref string ErrorMsg);
        bool GetOrderListDecrypt(ref IList<Bill_order> orderList, ref string ErrorMsg);
    }
}
