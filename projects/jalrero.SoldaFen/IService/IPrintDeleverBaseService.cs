// IPrintDeleverBaseService: the service interface of PrintDeleverBaseService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using jalrero.SoldaFen.DbEntity;
using grproLib;
using jalrero.SoldaFen.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.SoldaFen.View;
using jalrero.SoldaFen.IDao;

namespace jalrero.SoldaFen.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
