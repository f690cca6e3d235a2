/*
 * Wraps one row of the bill_LogisticsNoCount table, tying a shop and order code to a logistics
 * number. Every property reads and writes one keyed EntityCustom store and converts on read
 * through DataConvert, so that store is the entity's only state. TransDataTableToEntityList fills
 * the store column by column from query results, Clone rebuilds an entity around the store's own
 * Clone, and ConnectValuesWithChar joins one field across a list of entities.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;


namespace jalrero.AmazonOrderPrint.DbEntity
{
    public class Bill_LogisticsNoCount : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_LogisticsNoCount()
        {
            entityCus = new EntityCustom("bill_LogisticsNoCount");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        #region Model

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        public int ShopId
        {
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }
        public string ShopName
        {
            get { return DataConvert.ToString(entityCus["shopName"]); }
            set { entityCus["shopName"] = value; }
        }
        public string OrderCode
        {
            get { return DataConvert.ToString(entityCus["orderCode"]); }
            set { entityCus["orderCode"] = value; }
        }
        public string LogisticsNo
        {
            get { return DataConvert.ToString(entityCus["logisticsNo"]); }
            set { entityCus["logisticsNo"] = value; }
        }
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #endregion Model

        #region IDataEntity 成员
        /// <summary>
        /// The new entity's fresh store is replaced by this store's Clone result, so whether the
        /// two entities share values depends on EntityCustom.Clone.
        /// </summary>
        public Bill_LogisticsNoCount Clone()
        {
            Bill_LogisticsNoCount tmp = new Bill_LogisticsNoCount();
            tmp.entityCus = this.entityCus.Clone();
            return tmp;
        }

        #endregion

        #region 静态方法
        public static string ConnectValuesWithChar(IList<Bill_LogisticsNoCount> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string.
            if (list == null || list.Count <= 0)
                return null;
            IList<EntityCustom> tmpList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                tmpList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(tmpList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Same join, with a comma as the separator.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_LogisticsNoCount> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }


        /// <summary>
        /// An empty table gives an empty list, unlike the null that ConnectValuesWithChar returns,
        /// and a null table throws when Rows is read.
        /// </summary>
        public static IList<Bill_LogisticsNoCount> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_LogisticsNoCount> list = new List<Bill_LogisticsNoCount>();
            Bill_LogisticsNoCount tmp = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tmp = new Bill_LogisticsNoCount();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Cells are stored as raw objects, so null database values arrive as
                    // DBNull.Value and are converted only when a property getter reads them.
                    tmp.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(tmp);
            }
            return list;
        }
        #endregion

    }
}
