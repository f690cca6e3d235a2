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
using jalrero.VPHOrderPrint.Common;
using jalrero.VPHOrderPrint.DbEntity.Enum;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.Service;
using jalrero.VPHOrderPrint.View;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.VPHOrderPrint.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<jalrero.VPHOrderPrint.DbEntity.Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
