// IDownloadBaseService: written from its implementer DownloadOfAliC2MOrderDetailService (its public members).
using Ixvonex.Api.Domain;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using DalreTro.Request;
using DalreTro.Response;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        string ToolCode { get; set; }
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
    }
}
