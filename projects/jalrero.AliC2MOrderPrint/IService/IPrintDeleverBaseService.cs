// IPrintDeleverBaseService: no part of this tool holds it; written after the Taobao order tool's IPrintDeleverBaseService (projects/jalrero.OrderPrint/IService/IPrintDeleverBaseService.cs), in this tool's namespace.
// IPrintDeleverBaseService: the service interface of PrintDeleverBaseService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System;
using Top.Api.Request;
using Top.Api.Response;
using grproLib;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.Service;
using jalrero.AliC2MOrderPrint.View;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order>> dicPrintNoAndOrderList);
        bool GetOneOrderDecrypt(Bill_order order, string scene, ref string ErrorMsg);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
