// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.Response.Wms;

namespace BeltaRel.Request.Wms
{
    /// <summary>
    /// jingdong.wms.logistics.carriers.list 接口的请求
    /// </summary>
    public class LogisticsCarriersListRequest : JdRequestBase<LogisticsCarriersListResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.wms.logistics.carriers.list"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.wms.logistics.warehouse.list 接口的请求
    /// </summary>
    public class LogisticsWarehouseListRequest : JdRequestBase<LogisticsWarehouseListResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.wms.logistics.warehouse.list"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }
}

namespace BeltaRel.Response.Wms
{
    /// <summary>
    /// LogisticsCarriersListResponse 接口的响应
    /// </summary>
    public class LogisticsCarriersListResponse : JdResponse
    {
    }

    /// <summary>
    /// LogisticsWarehouseListResponse 接口的响应
    /// </summary>
    public class LogisticsWarehouseListResponse : JdResponse
    {
    }
}
