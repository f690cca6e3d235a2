// IDownloadOfOrderDetailService: the interface of DownloadOfOrderDetailService, written from that implementer (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.Enum;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;
using jalrero.ZZPTOrderPrint.IDao;
using jalrero.ZZPTOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections;
using Jalrero.OrderCommon.Common;
using jalrero.DbEntity.Common;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void Stop();
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        event DownloadProgressChanged ProgressChanged;
        event DownloadEnded DownloadEnded;
        string ToolCode { get; set; }
    }
}
