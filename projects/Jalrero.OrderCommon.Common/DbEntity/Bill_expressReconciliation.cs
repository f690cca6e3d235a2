/*
 * Wraps one record of express shipping rates for an area in a keyed EntityCustom store. Each
 * property getter converts the stored object with DataConvert, and each setter writes the raw
 * value back under a fixed key. The static helpers work on lists of these records: they turn
 * DataTable rows into entities, or pass the entities' stores to ValuesConnectUtil so one field's
 * values can be joined. Clone gives the copy the store returned by entityCus.Clone(), so edits to
 * the copy go there and not to this record's own store.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using Renrafen.CommonUtil;


namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class Bill_expressReconciliation : BaseEntity    
    {
        #region Members

        /// <summary>
        /// Backing store for every property. It is created in the constructor and replaced only by
        /// Clone, so an instance built through the constructor always has one.
        /// </summary>
        EntityCustom entityCus;
        public Bill_expressReconciliation()
        {
            // The name passed here is the one the store carries for this record type, with the
            // class's capitalised spelling.
            entityCus = new EntityCustom("Bill_expressReconciliation");
        }

        #endregion

        /// <summary>
        /// Exposes the same store the properties write to, so values put in through
        /// EntityCustom.SetValue are what the typed getters later read.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        #region Methods

        /// <summary>
        /// get or set id.
        /// </summary>
        public int Id
        {
            // The value is converted on every read and not cached, so whatever
            // TransDataTableToEntityList put in the store reaches callers as an int.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// get or set reconciliationId.
        /// </summary>
        public string ReconciliationId
        {
            get { return DataConvert.ToString(entityCus["reconciliationId"]); }
            set { entityCus["reconciliationId"] = value; }
        }
        /// <summary>
        /// get or set valuationMethod.<br />
        /// 计价方式 如果为0代表是上传重量,为1代表是体积
        /// </summary>
        public string ValuationMethod
        {
            // The value is kept as a string even though the doc lists 0 and 1, so callers compare
            // against "0" or "1" as text.
            get { return DataConvert.ToString(entityCus["valuationMethod"]); }
            set { entityCus["valuationMethod"] = value; }
        }
        /// <summary>
        /// get or set areaId.<br />
        /// 地区id
        /// </summary>
        public string AreaId
        {
            get { return DataConvert.ToString(entityCus["areaId"]); }
            set { entityCus["areaId"] = value; }
        }
        /// <summary>
        /// get or set areaName.<br />
        /// 地区名称
        /// </summary>
        public string AreaName
        {
            get { return DataConvert.ToString(entityCus["areaName"]); }
            set { entityCus["areaName"] = value; }
        }
        /// <summary>
        /// get or set baseNum.<br />
        /// 首重or首体积（单位:g克 or cm³立方厘米）
        /// </summary>
        public decimal BaseNum
        {
            // BaseNum and InsertNum share the one unit picked by ValuationMethod, grams or cubic
            // centimetres; the store holds no unit of its own.
            get { return DataConvert.ToDecimal(entityCus["baseNum"]); }
            set { entityCus["baseNum"] = value; }
        }
        /// <summary>
        /// get or set basePrice.<br />
        /// 首重or首体积的价格  大于等于基础重量/体积  (单位:[分/元)
        /// </summary>
        public decimal BasePrice
        {
            get { return DataConvert.ToDecimal(entityCus["basePrice"]); }
            set { entityCus["basePrice"] = value; }
        }
        /// <summary>
        /// get or set insertNum.<br />
        /// 续重or续体积（单位:g克 or cm³立方厘米）
        /// </summary>
        public decimal InsertNum
        {
            get { return DataConvert.ToDecimal(entityCus["insertNum"]); }
            set { entityCus["insertNum"] = value; }
        }
        /// <summary>
        /// get or set insertPrice.<br />
        /// 续重or续体积的价格  大于等于续重重量/体积  (单位:[分/元)
        /// </summary>
        public decimal InsertPrice
        {
            get { return DataConvert.ToDecimal(entityCus["insertPrice"]); }
            set { entityCus["insertPrice"] = value; }
        }
        /// <summary>
        /// get or set createTime.
        /// </summary>
        public DateTime CreateTime
        {
            get { return DataConvert.ToDateTime(entityCus["createTime"]); }
            set { entityCus["createTime"] = value; }
        }

        /// <summary>
        /// The new instance first builds its own store in the constructor. That store is then
        /// discarded and replaced by entityCus.Clone().
        /// </summary>
        public Bill_expressReconciliation Clone()
        {
            Bill_expressReconciliation bill_expressReconciliation = new Bill_expressReconciliation();
            bill_expressReconciliation.entityCus = entityCus.Clone();
            return bill_expressReconciliation;
        }

        /// <summary>
        /// Returns null, not an empty string, for a null or empty list. Otherwise it gathers each
        /// record's store in list order and lets ValuesConnectUtil read fieldName from each one. A
        /// null element throws NullReferenceException when its EntityCustom is read.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_expressReconciliation> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> listvo = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                listvo.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(listvo, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_expressReconciliation> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to a comma and passes the other arguments through unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Builds one entity per row, in row order, and copies every column into it under the
        /// column's own name. A table with 2 rows and 3 columns yields 2 entities after 6 SetValue
        /// calls. An empty table gives an empty list, not null, and a null dt throws when dt.Rows
        /// is read.
        /// </summary>
        public static IList<Bill_expressReconciliation> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_expressReconciliation> entityList = new List<Bill_expressReconciliation>();
            Bill_expressReconciliation entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh instance on each pass keeps the rows from sharing one store. Without
                // this line the same object would be filled and added again and again.
                entity = new Bill_expressReconciliation();
                foreach (DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }
            return entityList;
        }
        #endregion
    }
}
