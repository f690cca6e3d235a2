// IPrintDeleverBaseService: written from its implementer (PrintDeleverBaseService.cs), the members it offers publicly.
using BeltaRel.domain.order;
using BeltaRel.request.order;
using BeltaRel.response.order;
using BeltaRel;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Windows;
using System;
using grproLib;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.View;

namespace jalrero.JdOrderPrint.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
        bool GetOneOrderDecrypt(Bill_order order, ref string ErrorMsg);
        bool GetOrderListDecrypt(ref IList<Bill_order> orderList, ref string ErrorMsg);
    }
}
