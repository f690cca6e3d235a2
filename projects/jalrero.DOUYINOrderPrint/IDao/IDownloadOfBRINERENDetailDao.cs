// IDownloadOfBRINERENDetailDao: the dao interface of DownloadOfBRINERENOrderDetailDao, written from it (no part holds it).
using JALDATRO.Model.Order;
using JALDATRO.Request;
using JALDATRO.Response.IOP;
using JALDATRO.Response;
using JALDATRO;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.Dao.UpdateEncryptOrderInfoToESDao;
using Jalrero.OrderCommon.DeliveryTmp.Common;
using Jalrero.OrderCommon.DeliveryTmp.Dao;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.EntityData;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Interface;
using KD.Api.Response;
using KdSDK;
using Newtonsoft.Json;
using Pop.Api.Response;
using Pop.Api.Util;
using Pop;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool.Order.JDJZ;
using RenrafenCommonUtil;
using RenrafenDataUtil;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System;
using jalrero.Common;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.Dao;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DbDao;
using jalrero.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;

namespace jalrero.DOUYINOrderPrint.IDao
{
    public interface IDownloadOfBRINERENDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        void InitInfo();
        void SaveOrderDetail(IList<ShopOrderDetail> orderdetail, Renrafen.ToolBox.DbEntity.Sys_shop shop, DataTable dt);
        void SaveOrderDistrDetail(IList<IopSellerOrderInfoData> detail, Renrafen.ToolBox.DbEntity.Sys_shop shop, DataTable dt);
        DataTable GetDistrictIdAndCompanyId();
        int OrderStateConvert(int state, int afterSaleStatus);
    }
}
