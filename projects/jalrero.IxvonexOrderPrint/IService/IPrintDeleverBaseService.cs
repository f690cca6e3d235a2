// IPrintDeleverBaseService: written from its implementer PrintDeleverBaseService (its public members).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using Renrafen.CommonUtil;
using grproLib;
using System.Data;
using jalrero.IxvonexOrderPrint.Common;
using System.Collections;
using System.Windows.Forms;
using jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool.Ixvonex;
using jalrero.IxvonexOrderPrint.Model;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
