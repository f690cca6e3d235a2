// IPrintLogisticsBaseService: the service interface of PrintLogisticsBaseService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.TalvoVia.IDao;
using jalrero.TalvoVia.DbEntity;
using System.Data;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common;
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using jalrero.TalvoVia.View;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.TalvoVia.Common;

namespace jalrero.TalvoVia.IService
{
    public interface IPrintLogisticsBaseService
    {
        void ReportFetchRecord(grproLib.GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp);
        void Print(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp);
        void PrintView(grproLib.GridppReport Report, string printName, Sys_shipTemplate shipTemp);
    }
}
