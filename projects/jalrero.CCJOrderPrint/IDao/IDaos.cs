// The Dao interfaces of this tool, written from their implementer (part 021, InvoiceTmpDao.cs) and their caller (part 022,
// DownloadOfCCJOrderDetailService.cs); no part of this tool holds them.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.CCJOrderPrint.IDao
{
    public interface IInvoiceTmpDao
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
    }

    public interface IDownloadOfCCJDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(CCJ.Api.Response.Info info, Sys_shop shop);
    }
}
