// IDownloadOfOrderDetailService: written from its implementer (DownloadOfOrderDetailService.cs), the members it offers publicly.
using BeltaRel.Domain.Order;
using BeltaRel.Domain.Ware;
using BeltaRel.Request.Order;
using BeltaRel.Request.Sku;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Order;
using BeltaRel.Response.Sku;
using BeltaRel.Response.Ware;
using BeltaRel.request.sku;
using BeltaRel.response.sku;
using BeltaRel;
using KD.Api.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Threading;
using System;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity.Enum;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void Stop();
        void GetOrderDetail(Sys_shop shop, OrderSearchInfo orderInfo);
        bool DwonLoadDetialByOrderId(Sys_shop shop, string orderid);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        event DownloadProgressChanged ProgressChanged;
        event DownloadEnded DownloadEnded;
    }
}
