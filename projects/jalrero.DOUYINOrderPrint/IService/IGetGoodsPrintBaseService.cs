// IGetGoodsPrintBaseService: the service interface of GetGoodsPrintBaseService, as the Douyin factory tool's (no part of this tool holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.View;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IGetGoodsPrintBaseService
    {
        void ReportFetchRecord(grproLib.GridppReport Report, IList<Bill_orderProduct> billOrderProductList);
        void Print(grproLib.GridppReport Report, string printName, string tempName);
        void PrintView(grproLib.GridppReport Report, string printName, string tempName);
    }
}
