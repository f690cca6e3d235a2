// IPrintDeleverBaseService: the service interface of PrintDeleverBaseService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using jalrero.TalvoVia.DbEntity;
using grproLib;
using jalrero.TalvoVia.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.TalvoVia.View;
using jalrero.TalvoVia.IDao;

namespace jalrero.TalvoVia.IService
{
    public interface IPrintDeleverBaseService
    {
        void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
