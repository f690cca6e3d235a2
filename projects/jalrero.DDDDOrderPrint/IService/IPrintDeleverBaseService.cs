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
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.DbEntity.Enum;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.Service;
using jalrero.DDDDOrderPrint.View;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<jalrero.DDDDOrderPrint.DbEntity.Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
