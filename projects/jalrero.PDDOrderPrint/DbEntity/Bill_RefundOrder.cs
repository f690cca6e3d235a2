/*
 * Maps one refund-order record onto a column-keyed EntityCustom store bound to the table name
 * "bill_refundOrder". Each column is exposed as a typed property that converts on every read
 * through DataConvert. Instances are filled either one property at a time or in bulk by
 * TransDataTableToEntityList, which copies every DataTable column into the store.
 * ConnectValuesWithChar joins one field across a list of entities into a single delimited string
 * through ValuesConnectUtil. Clone returns a new wrapper around a clone of the store.
 */
using System;
using System.Data;
using Renrafen.CommonUtil;
using System.Collections.Generic;


namespace jalrero.PDDOrderPrint.DbEntity
{

	public class Bill_RefundOrder : BaseEntity
	{
        /// <summary>
        /// Backing store for every property: each getter and setter below reads or writes it under
        /// a fixed column key, and no property keeps a field of its own.
        /// </summary>
        private EntityCustom entityCus;
        public Bill_RefundOrder()
        {
            // Each instance builds its own store bound to the table name, and the EntityCustom
            // override below hands that store out.
            entityCus = new EntityCustom("bill_refundOrder");
        }
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public int Id
        {
            // Values are kept untyped and converted on each read, so a setter stores an int and
            // the getter reads it back through DataConvert.ToInt. These keys must match column
            // names for bulk-loaded rows to show through the properties.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public int ShopId
        {
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public string Ordercode
        {
            get { return DataConvert.ToString(entityCus["ordercode"]); }
            set { entityCus["ordercode"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public int RefundId
        {
            get { return DataConvert.ToInt(entityCus["refundId"]); }
            set { entityCus["refundId"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public DateTime ConfirmTime
        {
            get { return DataConvert.ToDateTime(entityCus["confirmTime"]); }
            set { entityCus["confirmTime"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public string RefundReason
        {
            get { return DataConvert.ToString(entityCus["refundReason"]); }
            set { entityCus["refundReason"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public int RefundStatus
        {
            get { return DataConvert.ToInt(entityCus["refundStatus"]); }
            set { entityCus["refundStatus"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public string RefundType
        {
            get { return DataConvert.ToString(entityCus["refundType"]); }
            set { entityCus["refundType"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public string OrderAmount
        {
            // OrderAmount and RefundAmount are read back as strings, while DiscountAmount and
            // GoodsPrice below go through DataConvert.ToDecimal, so arithmetic on the two amounts
            // needs its own parsing.
            get { return DataConvert.ToString(entityCus["orderAmount"]); }
            set { entityCus["orderAmount"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public string RefundAmount
        {
            get { return DataConvert.ToString(entityCus["refundAmount"]); }
            set { entityCus["refundAmount"] = value; }
        }
        /// <summary>
        /// SKU
        /// </summary>
        public string SkuId
        {
            get { return DataConvert.ToString(entityCus["skuId"]); }
            set { entityCus["skuId"] = value; }
        }
        /// <summary>
        /// SKU
        /// </summary>
        public string OuterId
        {
            get { return DataConvert.ToString(entityCus["outerId"]); }
            set { entityCus["outerId"] = value; }
        }
        /// <summary>
        /// 商品外部编号
        /// </summary>
        public string OuterGoodsId
        {
            get { return DataConvert.ToString(entityCus["outerGoodsId"]); }
            set { entityCus["outerGoodsId"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public decimal DiscountAmount
        {
            get { return DataConvert.ToDecimal(entityCus["discountAmount"]); }
            set { entityCus["discountAmount"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public decimal GoodsPrice
        {
            get { return DataConvert.ToDecimal(entityCus["goodsPrice"]); }
            set { entityCus["goodsPrice"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public string GoodsNumber
        {
            get { return DataConvert.ToString(entityCus["goodsNumber"]); }
            set { entityCus["goodsNumber"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public string GoodsId
        {
            get { return DataConvert.ToString(entityCus["goodsId"]); }
            set { entityCus["goodsId"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public string GoodsName
        {
            get { return DataConvert.ToString(entityCus["goodsName"]); }
            set { entityCus["goodsName"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public string GoodImage
        {
            get { return DataConvert.ToString(entityCus["goodImage"]); }
            set { entityCus["goodImage"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public string TrackingNumber
        {
            get { return DataConvert.ToString(entityCus["trackingNumber"]); }
            set { entityCus["trackingNumber"] = value; }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public DateTime CreatedTime
        {
            get { return DataConvert.ToDateTime(entityCus["createdTime"]); }
            set { entityCus["createdTime"] = value; }
        }
        //扩展区
        public Bill_RefundOrder Clone()
        {
            Bill_RefundOrder entity = new Bill_RefundOrder();
            // Only the store is replaced: the new wrapper receives entityCus.Clone(), so how deep
            // the copy goes is up to EntityCustom.Clone.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }
        public static string ConnectValuesWithChar(IList<Bill_RefundOrder> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string, so callers must
            // handle null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // Unwraps each entity to its store, keeping list order, because ValuesConnectUtil
            // takes EntityCustom values plus a field name.
            IList<EntityCustom> customList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                customList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(customList, fieldName, connectChar, wrapCharType, trim);
        }
        public static string ConnectValuesWithChar(IList<Bill_RefundOrder> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma form of the overload above. For example, three rows with refundId 5, 6 and 7
            // are passed with ',' as the separator, and wrapping and trimming are left to
            // wrapCharType and trim.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        public static IList<Bill_RefundOrder> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table gives an empty list, not null. dt itself must not be null, because
            // dt.Rows is read without a check.
            IList<Bill_RefundOrder> list = new List<Bill_RefundOrder>();
            Bill_RefundOrder temp = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity per row keeps rows from sharing one store.
                temp = new Bill_RefundOrder();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its own name, including columns no property
                    // reads. A column shows through a property only when its name matches that
                    // property's key as EntityCustom compares keys.
                    temp.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(temp);
            }
            return list;
        }
	}
}
