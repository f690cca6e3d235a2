// IDownloadOfSnOrderDetailDao: the interface of DownloadOfSnOrderDetailDao (projects/jalrero.SnOrderPrint/Dao/DownloadOfSnOrderDetailDao.cs), written from that implementer; no part holds it.
using KD.Api.Response;
using KdSDK;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using suning_api_sdk.BizRequest.CustomCommonRequest;
using suning_api_sdk.BizRequest.CustomItemRequest;
using suning_api_sdk.BizRequest.CustomTransactionRequest;
using suning_api_sdk.BizResponse.CustomCommonResponse;
using suning_api_sdk.BizResponse.CustomCustomResponse;
using suning_api_sdk.BizResponse.CustomItemResponse;
using suning_api_sdk.BizResponse.CustomTransactionResponse;
using suning_api_sdk.Models.CustomCommonModel;
using suning_api_sdk.Models.CustomCustomModel;
using suning_api_sdk.Models.CustomItemModel;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IDownloadOfSnOrderDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        void SaveOrderDetail(orderGetGetResponse response, int shopId, bool isCover, System.Data.DataTable dt);
        void SaveOrderDetail(OrderQuery orderQuery, int shopId, bool isCover, System.Data.DataTable dt);
        string ToolCode { get; set; }
        DataTable GetDistrictIdAndCompanyId();
    }
}
