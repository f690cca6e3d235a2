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
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.Service;
using jalrero.PDDOrderPrint.View;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.PDDOrderPrint.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<jalrero.PDDOrderPrint.DbEntity.Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
