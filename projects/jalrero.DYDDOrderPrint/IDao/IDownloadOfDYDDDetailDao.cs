// IDownloadOfDYDDDetailDao: the interface of DownloadOfDYDDOrderDetailDao, written from its implementer (its public members).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using jalrero.DYDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using RenrafenDataUtil;
using System.Threading;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using System.Data;
using jalrero.DYDDOrderPrint.IDao;
using JALDATRO.Response.IOP;
using JALDATRO.Response;
using jalrero.DYDDOrderPrint.Common;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IDownloadOfDYDDDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        void InitInfo();
        string GetMD5(string ConvertString);
        bool SaveOrderDistrDetail(IList<IopOrderInfoData> detail, Sys_shop shop, DataTable dt);
        DataTable GetDistrictIdAndCompanyId();
        string ToolCode { get; }
        int OrderStateConvert(int state, int afterSaleStatus);
    }
}
