// IPrintDeleverBaseService: the service interface of PrintDeleverBaseService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using jalrero.AmazonOrderPrint.DbEntity;
using grproLib;
using jalrero.AmazonOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.View;
using jalrero.AmazonOrderPrint.IDao;

namespace jalrero.AmazonOrderPrint.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
