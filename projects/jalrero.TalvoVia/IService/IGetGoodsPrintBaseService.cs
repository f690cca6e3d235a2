// IGetGoodsPrintBaseService: the service interface of GetGoodsPrintBaseService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.TalvoVia.DbEntity;
using grproLib;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;
using Renrafen.CommonUtil;
using jalrero.TalvoVia.Common;
using Renrafen.ToolBox.Tool;
using jalrero.TalvoVia.View;

namespace jalrero.TalvoVia.IService
{
    public interface IGetGoodsPrintBaseService
    {
        void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
