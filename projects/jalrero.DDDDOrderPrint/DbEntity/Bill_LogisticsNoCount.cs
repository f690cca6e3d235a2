/*
 * Holds one bill_LogisticsNoCount record in a field store keyed by column name. Its typed
 * properties tie a shop, an order code and a logistics number to a modify time. The static helpers
 * clone a record, join one named field across a list through ValuesConnectUtil, and turn each
 * DataTable row into a record. Getters convert the stored value through DataConvert, while setters
 * store the value as given.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class Bill_LogisticsNoCount : BaseEntity
    {
        /// <summary>
        /// Keyed store behind every property. The property keys such as "shopId" and "logisticsNo"
        /// must match the DataTable column names for values loaded by TransDataTableToEntityList to
        /// show up.
        /// </summary>
        private EntityCustom entityCus;
        public Bill_LogisticsNoCount()
        {
            entityCus = new EntityCustom("bill_LogisticsNoCount");
        }


        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// id
        ///</summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 店铺id
        ///</summary>
        public int ShopId
        {
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }
        /// <summary>
        /// 店铺名
        ///</summary>
        public string ShopName
        {
            get { return DataConvert.ToString(entityCus["shopName"]); }
            set { entityCus["shopName"] = value; }
        }
        /// <summary>
        /// 订单编号
        ///</summary>
        public string OrderCode
        {
            get { return DataConvert.ToString(entityCus["orderCode"]); }
            set { entityCus["orderCode"] = value; }
        }
        /// <summary>
        /// 物流单号
        ///</summary>
        public string LogisticsNo
        {
            get { return DataConvert.ToString(entityCus["logisticsNo"]); }
            set { entityCus["logisticsNo"] = value; }
        }
        /// <summary>
        /// 修改日期
        ///</summary>
        public DateTime Modifytime
        {
            // Reads through DataConvert.ToDateTime, so what comes back for a missing column
            // depends on that converter, not on this class.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #region 实体克隆
        public Bill_LogisticsNoCount Clone()
        {
            Bill_LogisticsNoCount newEntity = new Bill_LogisticsNoCount();
            // The copy's store comes from entityCus.Clone() and replaces the empty one built in
            // the constructor.
            newEntity.entityCus = entityCus.Clone();
            return newEntity;
        }
        #endregion

        #region 静态方法
        public static string ConnectValuesWithChar(IList<Bill_LogisticsNoCount> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> w = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Collects the stores in list order for the shared join helper.
                w.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(w, fieldName, connectChar, wrapCharType, trim);
        }
        public static string ConnectValuesWithChar(IList<Bill_LogisticsNoCount> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the default separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        //DataTable转换成IList<T>
        public static IList<Bill_LogisticsNoCount> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_LogisticsNoCount> list = new List<Bill_LogisticsNoCount>();
            Bill_LogisticsNoCount t = null;
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // A new entity is built for each row, so no two list entries share a store.
                t = new Bill_LogisticsNoCount();
                foreach (DataColumn column in dt.Columns)
                {
                    // The key is the DataTable column name exactly. For example, a "logisticsNo"
                    // column feeds LogisticsNo, while a column with any other name is still passed
                    // to SetValue but no property here reads it.
                    t.EntityCustom.SetValue(column.ColumnName, dt.Rows[j][column]);
                }
                list.Add(t);
            }
            return list;
        }
        #endregion
    }

}
