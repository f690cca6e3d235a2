// IGetGoodsPrintBaseService: written from its implementer GetGoodsPrintBaseService (its public members).
using System.Collections.Generic;
using System.Data;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IService;
using Renrafen.CommonUtil;
using System.IO;
using grproLib;
using jalrero.IxvonexOrderPrint.View;
using System.Windows.Forms;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IGetGoodsPrintBaseService
    {
        void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList);
        void Print(GridppReport Report, string printName, string tempName);
        void PrintView(GridppReport Report, string printName, string tempName);
    }
}
