using JALDATRO.Common;
using JALDATRO.Response.IOP;
using System.Collections.Generic;

namespace JALDATRO.Request.IOP
{
    public class IopSellerOrderlistRequest : IDYXDRequest<IopSellerOrderlistResponse>
    {
        /// <summary>
        /// 订单开始更新时间
        /// </summary>
        public long start_update_time { get; set; }

        /// <summary>
        /// 订单最后更新时间
        /// </summary>
        public long end_update_time { get; set; }

        /// <summary>
        /// 商品名
        /// </summary>
        public string product_name { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public int product_id { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string order_id { get; set; }

        /// <summary>
        /// 订单状态
        /// 1：待支付
        /// 10： 待分配物流
        /// 20： 待发货
        /// 30： 包裹已揽件
        /// 31：发货异常
        /// 34：配送异常
        /// 40：待评价
        /// 50：已完结
        /// 60：退款中
        /// 70： 已退款
        /// 90： 成交关闭
        /// </summary>
        public int order_status { get; set; }

        /// <summary>
        /// 代销订单Id
        /// </summary>
        public string distr_order_id { get; set; }

        /// <summary>
        /// 分销商订单状态
        /// 10, 未成交
        /// 20, 待发货
        /// 30,已揽件
        /// 31,物流异常
        /// 34, 配送异常
        /// 40,已签收
        /// 50, 订单关闭
        /// </summary>
        public int distr_status { get; set; }

        ///<summary>
        ///订单售后状态
        ///"2002" 没有进行中的售后
        ///"2003" 售后关闭
        ///"2004" 售后申请
        ///"2005" 售后拒绝
        ///"2006" 售后通过
        ///"2007" 平台介入中
        ///"2008" 买家发货退款过期
        ///"2009" 卖家超时未响应退款
        ///"2010" 退款成功
        ///"2011" 卖家超时未响应换货
        ///"2012" 换货成功
        ///"2013" 待买家收货
        ///"2014" 待卖家发货
        ///"2015" 平台自动退款
        ///"2016" 售后退货关闭
        ///"2017" 售后退款关闭
        ///"2018" 卖家超时未响应退款
        ///"2019" 订单部分退款处理中
        ///"2020" 全部退款成功
        ///"2021" 部分退款成功
        ///</summary>
        public string after_sale_status { get; set; }

        /// <summary>
        /// 店铺id
        /// </summary>
        public int supplier_shop_id { get; set; }

        /// <summary>
        /// 省份ID
        /// </summary>
        public string province_id { get; set; }

        /// <summary>
        /// 结算时间最早时间
        /// </summary>
        public long start_deal_time { get; set; }

        /// <summary>
        /// 结算时间最迟时间
        /// </summary>
        public long end_deal_time { get; set; }
        /// <summary>
        /// 页数（默认0 返回全部）
        /// </summary>
        public int page { get; set; }
        /// <summary>
        /// 每页条数
        /// </summary>
        public int size { get; set; }


        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/iop/sellerOrderList";
        }

        public string GetMethod()
        {
            return "iop.sellerOrderList";
        }

        /// <summary>
        /// Most filters use AddToFilterDefault so unset fields can be left out, but page and size
        /// are always added, and distr_status uses -1 rather than 0 as its "no filter" marker.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            dic.AddToFilterDefault("start_update_time", start_update_time);
            dic.AddToFilterDefault("end_update_time", end_update_time);
            dic.AddToFilterDefault("product_name", product_name);
            dic.AddToFilterDefault("product_id", product_id);
            dic.AddToFilterDefault("order_id", order_id);
            dic.AddToFilterDefault("order_status", order_status);
            dic.AddToFilterDefault("distr_order_id", distr_order_id);
            // distr_status is dropped only when it is -1, so callers must set -1 to skip it; the
            // default 0 is sent as a real filter value.
            if (distr_status!=-1)
            {
                dic.Add("distr_status", distr_status);
            }
            
            dic.AddToFilterDefault("after_sale_status", after_sale_status);
            dic.AddToFilterDefault("supplier_shop_id", supplier_shop_id);
            dic.AddToFilterDefault("province_id", province_id);
            dic.AddToFilterDefault("start_deal_time", start_deal_time);
            dic.AddToFilterDefault("end_deal_time", end_deal_time);
            // page 0 is sent as is; its summary says 0 returns everything.
            dic.Add("page", page);
            dic.Add("size", size);
            return dic;

        }

        #endregion
    }
}
