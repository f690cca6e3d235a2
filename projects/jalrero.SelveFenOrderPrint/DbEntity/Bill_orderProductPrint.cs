/*
 * Wraps one bill_orderProductPrint row, a product line for an order, as typed properties over a
 * private EntityCustom keyed by column name. It holds the order id and code, a short title, ware
 * id and name, quantity, two prices and a produce number. TransDataTableToEntityList builds the
 * list from a DataTable, ConnectValuesWithChar joins one field across the list, and Clone copies
 * through EntityCustom.Clone.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public partial class Bill_orderProductPrint : BaseEntity
    {
        /// <summary>
        /// Backing store for every column; it starts null and is set in the constructor before any
        /// property can be read.
        /// </summary>
        private EntityCustom entityCus = null;
        public Bill_orderProductPrint()
        {
            entityCus = new EntityCustom("bill_orderProductPrint");
        }

        override public EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        /// <summary>
        /// Holds an order id as an int next to Ordercode below; each sits under its own key and
        /// setting one does not fill the other.
        /// </summary>
        public int Bill_order_id
        {
            get { return DataConvert.ToInt(entityCus["bill_order_id"]); }
            set { this.entityCus["bill_order_id"] = value; }
        }


        public string Ordercode
        {
            get { return DataConvert.ToString(entityCus["ordercode"]); }
            set { this.entityCus["ordercode"] = value; }
        }
        /// <summary>
        /// 商品简称
        /// </summary>
        public string ShortTitle
        {
            get { return DataConvert.ToString(entityCus["shortTitle"]); }
            set { this.entityCus["shortTitle"] = value; }
        }

        public string Wareid
        {
            get { return DataConvert.ToString(entityCus["wareid"]); }
            set { this.entityCus["wareid"] = value; }
        }

        public string Warename
        {
            get { return DataConvert.ToString(entityCus["warename"]); }
            set { this.entityCus["warename"] = value; }
        }

        /// <summary>
        /// Quantity is a decimal, not an int, read back through DataConvert.ToDecimal, so a
        /// fractional value set here keeps its fraction when read.
        /// </summary>
        public decimal Num
        {
            get { return DataConvert.ToDecimal(entityCus["num"]); }
            set { this.entityCus["num"] = value; }
        }

        /// <summary>
        /// The two prices are separate keys, so setting one leaves the other as it was.
        /// </summary>
        public decimal Jdprice
        {
            get { return DataConvert.ToDecimal(entityCus["jdprice"]); }
            set { this.entityCus["jdprice"] = value; }
        }

        public decimal Price
        {
            get { return DataConvert.ToDecimal(entityCus["price"]); }
            set { this.entityCus["price"] = value; }
        }

        /// <summary>
        /// The produce number is kept as a string, so any leading zeros in the stored value come
        /// back unchanged.
        /// </summary>
        public string Produceno
        {
            get { return DataConvert.ToString(entityCus["produceno"]); }
            set { this.entityCus["produceno"] = value; }
        }

        public Bill_orderProductPrint Clone()
        {
            Bill_orderProductPrint entity = new Bill_orderProductPrint();
            // The copy takes the cloned store in place of the one its constructor made.
            entity.entityCus = entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_orderProductPrint> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null, not an empty string, when the list is null or has no items.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> listCus = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                listCus.Add(list[i].EntityCustom);
            }

            // Joining, wrapping and trimming are done by ValuesConnectUtil on the stores, taken in
            // list order.
            return ValuesConnectUtil.ConnectValuesWithChar(listCus, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_orderProductPrint> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses a comma as the default separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Bill_orderProductPrint> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_orderProductPrint> list = new List<Bill_orderProductPrint>();
            Bill_orderProductPrint entity = null;
            // Makes one new entity per row in table order, so an empty table gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_orderProductPrint();
                // 将列值设置到实体中
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each cell is stored under its column's name, and columns that match no
                    // property key are kept in the store as well.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
