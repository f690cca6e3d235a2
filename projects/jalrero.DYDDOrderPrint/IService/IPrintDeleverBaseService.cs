// IPrintDeleverBaseService: the service interface of PrintDeleverBaseService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System;
using grproLib;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string,IList<Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
