/*
 * Builds the request for the union goods code call: the API name picks the remote method, and
 * PrepareParam writes the one goods id into the parameter dictionary the base class passes in.
 */
using System.Collections.Generic;
using BeltaRel.Response.Cps;

namespace BeltaRel.Request.Cps
{
    ///<summary>
    ///BeltaRel API: jingdong.union.goods.code.get.
    ///</summary>
    public class UnionGoodsCodeGetRequest : JdRequestBase<UnionGoodsCodeGetResponse>
    {
        /// <summary>
        /// 填入的SKU编号必须存在于本接口提供的商品查询结果内，否则无法生成URL
        /// </summary>
        public long? GoodId { get; set; }

        #region IJdRequest Members

        public override string ApiName
        {
            get { return "jingdong.union.goods.code.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            // GoodId is added even when it is null, so the good_id key is present every time this
            // method runs.
            paramters.Add("good_id", this.GoodId);
        }

        #endregion

    }
}
