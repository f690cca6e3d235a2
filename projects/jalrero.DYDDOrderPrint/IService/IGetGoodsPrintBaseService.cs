// IGetGoodsPrintBaseService: the service interface of GetGoodsPrintBaseService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.View;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IGetGoodsPrintBaseService
    {
        void ReportFetchRecord(grproLib.GridppReport Report, IList<Bill_orderProduct> billOrderProductList);
        void Print(grproLib.GridppReport Report, string printName, string tempName);
        void PrintView(grproLib.GridppReport Report, string printName, string tempName);
    }
}
