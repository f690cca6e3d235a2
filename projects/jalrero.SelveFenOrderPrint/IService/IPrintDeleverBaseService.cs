// IPrintDeleverBaseService: the interface that PrintDeleverBaseService implements and its callers use (no part holds it); written from PrintDeleverBaseService's public members.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using grproLib;
using System.Net;
using System.IO;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.SelveFenOrderPrint.View;
using TopSdk;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report,Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
