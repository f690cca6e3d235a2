/*
 * Holds Douyin order data for printing in two lists: shop and e-waybill order details in data, and
 * distribution orders in distrData. Each list-taking constructor fills only its own list, building
 * a new list and a new item per source element, and leaves the other list null. The Clone
 * overloads that take a list ignore the current instance and return such a copy of the argument.
 * Each field of each item is copied by plain assignment, one level deep.
 */
using System;
using System.Collections.Generic;
using JALDATRO.Response;
using System.Collections;

using JALDATRO;
using JALDATRO.Response.IOP;
namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// Callers use one list or the other depending on which constructor or Clone overload built the
    /// instance, so they must check the list they need for null.
    /// </summary>
    public class MELLEDORData : ICloneable
    {
        /// <summary>
        /// Leaves both data and distrData null; the parameterless Clone returns an instance built
        /// this way.
        /// </summary>
        public MELLEDORData()
        {

        }
        /// <summary>
        /// 电子面单、商家订单数据
        /// </summary>
        public List<JALDATRO.Response.ShopOrderDetail> data { get; set; }
        /// <summary>
        /// 分销订单数据
        /// </summary>
        public List<JALDATRO.Response.IOP.IopSellerOrderInfoData> distrData { get; set; }

        /// <summary>
        /// Builds the result only from t, not from this instance's lists, so any instance can
        /// produce a copy of any list of shop order details.
        /// </summary>
        public object Clone(IList<ShopOrderDetail> t)
        {
            return new MELLEDORData(t);
        }
        /// <summary>
        /// Same as the overload above, but for distribution orders; the result has data null and
        /// distrData filled.
        /// </summary>
        public object Clone(IList<IopSellerOrderInfoData> t)
        {
            return new MELLEDORData(t);
        }
        /// <summary>
        /// Copies t into a new data list; a null t throws at the foreach, and an empty t gives an
        /// empty list, not null.
        /// </summary>
        public MELLEDORData(IList<ShopOrderDetail> t)
        {
            this.data = new List<JALDATRO.Response.ShopOrderDetail>();
            foreach (ShopOrderDetail detail in t)
            {
                // A fresh ShopOrderDetail per element means later edits to the copy's scalar
                // fields do not reach the source items.
                ShopOrderDetail detailTemp = new ShopOrderDetail();
                detailTemp.shop_id = detail.shop_id;
                detailTemp.shop_name = detail.shop_name;
                detailTemp.open_id = detail.open_id;
                detailTemp.order_id = detail.order_id;
                detailTemp.order_level = detail.order_level;
                detailTemp.biz = detail.biz;
                detailTemp.biz_desc = detail.biz_desc;
                detailTemp.order_type = detail.order_type;
                detailTemp.order_type_desc = detail.order_type_desc;
                detailTemp.trade_type = detail.trade_type;
                detailTemp.trade_type_desc = detail.trade_type_desc;
                detailTemp.order_status = detail.order_status;
                detailTemp.order_status_desc = detail.order_status_desc;
                detailTemp.main_status = detail.main_status;
                detailTemp.main_status_desc = detail.main_status_desc;
                detailTemp.pay_time = detail.pay_time;
                detailTemp.order_expire_time = detail.order_expire_time;
                detailTemp.finish_time = detail.finish_time;
                detailTemp.create_time = detail.create_time;
                detailTemp.update_time = detail.update_time;
                detailTemp.cancel_reason = detail.cancel_reason;
                detailTemp.buyer_words = detail.buyer_words;
                detailTemp.seller_words = detail.seller_words;
                detailTemp.b_type = detail.b_type;
                detailTemp.b_type_desc = detail.b_type_desc;
                detailTemp.sub_b_type = detail.sub_b_type;
                detailTemp.sub_b_type_desc = detail.sub_b_type_desc;
                detailTemp.app_id = detail.app_id;
                detailTemp.pay_type = detail.pay_type;
                detailTemp.channel_payment_no = detail.channel_payment_no;
                detailTemp.order_amount = detail.order_amount;
                detailTemp.pay_amount = detail.pay_amount;
                detailTemp.post_amount = detail.post_amount;
                detailTemp.post_insurance_amount = detail.post_insurance_amount;
                detailTemp.modify_amount = detail.modify_amount;
                detailTemp.modify_post_amount = detail.modify_post_amount;
                detailTemp.promotion_amount = detail.promotion_amount;
                detailTemp.promotion_shop_amount = detail.promotion_shop_amount;
                detailTemp.promotion_platform_amount = detail.promotion_platform_amount;
                detailTemp.shop_cost_amount = detail.shop_cost_amount;
                detailTemp.platform_cost_amount = detail.platform_cost_amount;
                detailTemp.promotion_talent_amount = detail.promotion_talent_amount;
                detailTemp.promotion_pay_amount = detail.promotion_pay_amount;
                detailTemp.shop_receivable_amount = detail.shop_receivable_amount;
                detailTemp.post_tel = detail.post_tel;
                detailTemp.post_receiver = detail.post_receiver;
                detailTemp.post_addr = detail.post_addr;
                detailTemp.exp_ship_time = detail.exp_ship_time;
                detailTemp.ship_time = detail.ship_time;
                // These nested values are assigned, not rebuilt, so if they are reference types
                // the copy and the source point to the same objects.
                detailTemp.logistics_info = detail.logistics_info;
                detailTemp.promotion_detail = detail.promotion_detail;
                detailTemp.sku_order_list = detail.sku_order_list;
                detailTemp.encrypt_post_receiver = detail.encrypt_post_receiver;
                detailTemp.encrypt_post_tel = detail.encrypt_post_tel;
                // Items are added in source order, so index i in data matches index i in t.
                this.data.Add(detailTemp);
            }
        }
        /// <summary>
        /// Mirrors the shop-order constructor for distribution orders: a new distrData list, one
        /// new item per element in the same order, and data left null.
        /// </summary>
        public MELLEDORData(IList<IopSellerOrderInfoData> t)
        {
            this.distrData = new List<JALDATRO.Response.IOP.IopSellerOrderInfoData>();
            foreach (IopSellerOrderInfoData detail in t)
            {
                IopSellerOrderInfoData detailTemp = new IopSellerOrderInfoData();
                detailTemp.distr_order_id = detail.distr_order_id;
                detailTemp.shop_order_id = detail.shop_order_id;
                detailTemp.order_status = detail.order_status;
                detailTemp.distr_status = detail.distr_status;
                detailTemp.distr_time = detail.distr_time;
                detailTemp.after_sale_status = detail.after_sale_status;
                detailTemp.supplier_shop_id = detail.supplier_shop_id;
                detailTemp.supplier_shop_name = detail.supplier_shop_name;
                detailTemp.exp_ship_time = detail.exp_ship_time;
                detailTemp.pay_time = detail.pay_time;
                detailTemp.seller_words = detail.seller_words;
                detailTemp.product_name = detail.product_name;
                detailTemp.product_count = detail.product_count;
                detailTemp.product_id = detail.product_id;
                detailTemp.product_price = detail.product_price;
                detailTemp.sku_spec = detail.sku_spec;
                detailTemp.out_sku_id = detail.out_sku_id;
                detailTemp.province_id = detail.province_id;
                detailTemp.province = detail.province;
                detailTemp.city_id = detail.city_id;
                detailTemp.city = detail.city;
                detailTemp.district_id = detail.district_id;
                detailTemp.district = detail.district;
                detailTemp.street_id = detail.street_id;
                detailTemp.street = detail.street;
                detailTemp.tracking_no = detail.tracking_no;
                detailTemp.company_name = detail.company_name;
                detailTemp.distr_cancel_reason = detail.distr_cancel_reason;
                // Only the fields listed above reach the copy; any other IopSellerOrderInfoData
                // member keeps its default value.
                this.distrData.Add(detailTemp);
            }
        }
        #region ICloneable 成员

        /// <summary>
        /// Returns an instance with both lists null and does not copy this instance's data or
        /// distrData.
        /// </summary>
        public object Clone()
        {
            return new MELLEDORData();
        }
        #endregion
    }
}
