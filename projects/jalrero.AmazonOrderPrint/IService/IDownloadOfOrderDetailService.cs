// IDownloadOfOrderDetailService: the service interface of DownloadOfOrderDetailService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Data;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using MarketplaceWebServiceOrders;
using MarketplaceWebServiceOrders.Model;
using MarketplaceWebService;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.Common;

namespace jalrero.AmazonOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        IDownloadBaseService DownloadBaseService { get; }
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        string ToolCode { get; set; }
    }
}
