// IPrintDeleverBaseService: the interface of PrintDeleverBaseService (part 022), written from it with its public members (no part of this tool holds it).
using jalrero.Common.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using grproLib;
using jalrero.CCJOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.CCJOrderPrint.Common;
using System.IO;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ToolBox.Biz.Biz;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ApiClient.Response;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ApiClient.Response.Item;
using Renrafen.ApiClient.Response.Order; 
using Renrafen.ApiClient;
using Renrafen.ToolBox.Common;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
