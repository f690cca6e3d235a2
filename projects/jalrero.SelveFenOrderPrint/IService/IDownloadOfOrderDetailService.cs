// IDownloadOfOrderDetailService: the interface that DownloadOfOrderDetailService implements and its callers use (no part holds it); written from DownloadOfOrderDetailService's public members.
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Threading;
using Renrafen.ToolBox.Tool;
using jalrero.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.SelveFenOrderPrint.IService;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.DbEntity.ViewEntity;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity.Enum;
using jalrero.SelveFenOrderPrint.Common;
using Renrafen.CommonUtil;
using System.Web;
using BeltaRel.Request.Order;
using BeltaRel.Response.Order;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Ware;
using BeltaRel.Domain.Ware;
using PelleVio.Request.Order;
using PelleVio.Response.Order;
using PelleVio.Domain.Order;
using System.Net.Sockets;
using System.Linq;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void Stop();
        void GetOrderDetail(Sys_shop shop, VOrderSimple VorderInfo);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        event DownloadProgressChanged ProgressChanged;
        event DownloadEnded DownloadEnded;
        string ToolCode { get; set; }
    }
}
