// Bill_LogisticsNoCount: taken from the order query tool's copy (projects/jalrero.OrderSaleQuery), itself after projects/jalrero.OrderPrint/DbEntity/Bill_LogisticsNoCount.cs.
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.WeldeNo.DbEntity
{
    /// <summary>
    /// Row wrapper whose properties read and write fields of an EntityCustom keyed by the
    /// lower-camel column names below, so renaming a key breaks the mapping to
    /// "bill_LogisticsNoCount".
    /// </summary>
    public class Bill_LogisticsNoCount : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_LogisticsNoCount()
        {
            entityCus = new EntityCustom("bill_LogisticsNoCount");
        }

        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        public int Id
        {
            // DataConvert turns a missing or DB-null field into the type's default rather than
            // throwing.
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

        /// <summary>
        /// Copies the field store so edits to the clone do not touch this instance.
        /// </summary>
        public Bill_LogisticsNoCount Clone()
        {
            Bill_LogisticsNoCount obj = new Bill_LogisticsNoCount();
            obj.entityCus = this.entityCus.Clone();
            return obj;
        }

        /// <summary>
        /// Joins one field across all rows with connectChar; returns null, not an empty string, for
        /// a null or empty list.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_LogisticsNoCount> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> customEntityList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                customEntityList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(customEntityList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_LogisticsNoCount> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same join with a comma separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Copies every column of each row by its column name, so columns outside the property set
        /// are kept in the store too; an empty table gives an empty list.
        /// </summary>
        public static IList<Bill_LogisticsNoCount> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_LogisticsNoCount> list = new List<Bill_LogisticsNoCount>();
            Bill_LogisticsNoCount _gridColumn = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                _gridColumn = new Bill_LogisticsNoCount();
                foreach (DataColumn dc in dt.Columns)
                {
                    _gridColumn.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(_gridColumn);
            }

            return list;
        }

    }
}
