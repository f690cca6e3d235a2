// IDownLoadOrderDetailDao: the interface that DownLoadOrderDetailDao implements and its callers use (no part holds it); written from DownLoadOrderDetailDao's public members.
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data;
using System.Threading;
using jalrero.SelveFenOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using PelleVio.Domain.Order;
using jalrero.SelveFenOrderPrint.IDao;
using System.Text.RegularExpressions;
using PelleVio.Request.Product;
using PelleVio.Response.Product;
using jalrero.SelveFenOrderPrint.Common;
using Jalrero.OrderCommon.LogisticsTmp.Dao;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IDownLoadOrderDetailDao
    {
        void SaveOrder(Sys_shop shop, VOrder orderInfo,DataTable dt);
        string ToolCode { get; set; }
        void GetBillOrderAndProductByOrderCode(int shopId, string orderCode, ref Bill_order order, ref IList<Bill_orderProduct> listProduct);
        void InsertBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct);
        void UpdateBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct);
        System.Data.DataTable GetDistrictIdAndCompanyId();
        int GetRefundStateNumByAPI(int refundState);
    }
}
