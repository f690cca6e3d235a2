// IGetGoodsPrintBaseService: the interface of GetGoodsPrintBaseService (part 022), written from it with its public members (no part of this tool holds it).
using System.Collections.Generic;
using System.Data;
using System;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.CCJOrderPrint.IService;
using grproLib;
using jalrero.CCJOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.Service;
using System.IO;
using System.Windows.Forms;
using jalrero.CCJOrderPrint.DbEntity;


namespace jalrero.CCJOrderPrint.IService
{
    public interface IGetGoodsPrintBaseService
    {
        void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
