// IDownloadOfIxvonexOrderDetailDao: written from its implementer DownloadOfIxvonexOrderDetailDao (its public members).
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrero.OrderCommon.Common.Dao;
using System.Data;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common.Entity;
using jalrero.IxvonexOrderPrint.Dao;
using jalrero.IxvonexOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using DalreTro.Response;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.DbEntity.Enum;
using jalrero.IxvonexOrderPrint.Common;
using DalreTro.Request;
using KD.Common.Utility;
using KD.Entity;
using System.Threading;
using Ixvonex.Api.Security;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IDownloadOfIxvonexOrderDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        void SaveOrderDetail(EcGetOrderDetail orderModel, int shopId, bool isCover, DataTable dt);
        DataTable GetDistrictIdAndCompanyId();
        string ToolCode { get; set; }
    }
}
