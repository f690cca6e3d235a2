// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using CaldeRel.Response;

namespace CaldeRel.Request
{
    /// <summary>
    /// 获取商品列表
    /// </summary>
    public class GoodsListGetRequest : BaseRequest<GoodsListGetResponse>
    {
        public override string GetApiName()
        {
            return "goods_list";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        public override void Validate()
        {
        }
    }

    /// <summary>
    /// 获取店铺的 unid 信息
    /// </summary>
    public class UnidGetRequest : BaseRequest<UnidGetResponse>
    {
        public override string GetApiName()
        {
            return "unid_info";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        public override void Validate()
        {
        }
    }
}

namespace CaldeRel.Response
{
    /// <summary>
    /// GoodsListGetResponse 接口的响应
    /// </summary>
    public class GoodsListGetResponse : MResponse
    {
    }
}
