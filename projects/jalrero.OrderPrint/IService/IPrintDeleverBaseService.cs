// IPrintDeleverBaseService: the service interface of PrintDeleverBaseService, written from it and its callers (no part holds it).
using Renrafen.ApiClient.Implements.Namitao;
using Renrafen.CommonUtil;
using Renrafen.DbFramework;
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
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity.Enum;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.Service;
using jalrero.OrderPrint.View;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<jalrero.OrderPrint.DbEntity.Bill_order>> dicPrintNoAndOrderList);
        bool GetOneOrderDecrypt(Bill_order order, string scene, ref string ErrorMsg);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
