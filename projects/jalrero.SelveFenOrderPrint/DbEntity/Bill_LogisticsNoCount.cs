/*
 * Maps rows of the bill_LogisticsNoCount table onto a typed entity whose properties each read and
 * write one string key of a private EntityCustom store. TransDataTableToEntityList fills entities
 * from a DataTable, ConnectValuesWithChar joins one field across a list, and Clone builds an
 * entity around whatever EntityCustom.Clone returns. Getters convert through DataConvert, so the
 * stored object's type can differ from the property type.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.SelveFenOrderPrint.DbEntity
{
    /// <summary>
    /// 物流统计实体
    /// </summary>
    public partial class Bill_LogisticsNoCount : BaseEntity
    {
        /// <summary>
        /// Backing store for every property; the constructor replaces the null initializer, and
        /// Clone overwrites it on the copy.
        /// </summary>
        private EntityCustom entityCus = null;
        public Bill_LogisticsNoCount()
        {
            entityCus = new EntityCustom("bill_LogisticsNoCount");
        }

        override public EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// Each property's key string is the link to the column filled by
        /// TransDataTableToEntityList, so a key and its column name must change together.
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public int ShopId
        {
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { this.entityCus["shopId"] = value; }
        }

        public string ShopName
        {
            get { return DataConvert.ToString(entityCus["shopName"]); }
            set { this.entityCus["shopName"] = value; }
        }

        public string OrderCode
        {
            get { return DataConvert.ToString(entityCus["orderCode"]); }
            set { this.entityCus["orderCode"] = value; }
        }

        public string LogisticsNo
        {
            get { return DataConvert.ToString(entityCus["logisticsNo"]); }
            set { this.entityCus["logisticsNo"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }

        public Bill_LogisticsNoCount Clone()
        {
            Bill_LogisticsNoCount entity = new Bill_LogisticsNoCount();
            entity.entityCus = entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_LogisticsNoCount> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null and empty lists both give null, not an empty string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // Entities are unwrapped to their stores in list order, so the shared utility can read
            // fieldName by key.
            IList<EntityCustom> listCus = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                listCus.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(listCus, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_LogisticsNoCount> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // The same join with a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Bill_LogisticsNoCount> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_LogisticsNoCount> list = new List<Bill_LogisticsNoCount>();
            Bill_LogisticsNoCount entity = null;
            // A null table throws on dt.Rows, and a table with no rows gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_LogisticsNoCount();
                // 将列值设置到实体中
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied, including ones no property exposes, so they stay
                    // reachable through EntityCustom by column name.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
