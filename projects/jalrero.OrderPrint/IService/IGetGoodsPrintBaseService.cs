// IGetGoodsPrintBaseService: the service interface of GetGoodsPrintBaseService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System;
using grproLib;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;

namespace jalrero.OrderPrint.IService
{
    public interface IGetGoodsPrintBaseService
    {
        void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
