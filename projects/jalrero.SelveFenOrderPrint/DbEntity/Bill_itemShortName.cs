/*
 * Wraps one bill_itemShortName row (item name, short name, code, online key, shop id, SKU id,
 * modify time) as typed properties over a private EntityCustom keyed by column name.
 * TransDataTableToEntityList is the bulk path from a DataTable, ConnectValuesWithChar joins one
 * field across many entities, and Clone copies through EntityCustom.Clone.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public partial class Bill_itemShortName : BaseEntity
    {
        /// <summary>
        /// Holds every value, and each property reads it by its own key.
        /// </summary>
        private EntityCustom entityCus = null;

        public Bill_itemShortName()
        {
            entityCus = new EntityCustom("bill_itemShortName");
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

        public string Itemname
        {
            get { return DataConvert.ToString(entityCus["itemname"]); }
            set { this.entityCus["itemname"] = value; }
        }

        /// <summary>
        /// The short name sits under its own key beside the full item name, and setting one never
        /// changes the other.
        /// </summary>
        public string Itemshortname
        {
            get { return DataConvert.ToString(entityCus["itemshortname"]); }
            set { this.entityCus["itemshortname"] = value; }
        }

        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { this.entityCus["code"] = value; }
        }

        public string Onlinekey
        {
            get { return DataConvert.ToString(entityCus["onlinekey"]); }
            set { this.entityCus["onlinekey"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// The shop id is read as int through DataConvert.ToInt, while SkuId below is kept as a
        /// string.
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { this.entityCus["shopid"] = value; }
        }

        /// <summary>
        /// The key mixes case unlike its neighbours, so it must be written exactly as skuId to
        /// match the column that fills it.
        /// </summary>
        public string SkuId
        {
            get { return DataConvert.ToString(entityCus["skuId"]); }
            set { this.entityCus["skuId"] = value; }
        }

        public Bill_itemShortName Clone()
        {
            Bill_itemShortName entity = new Bill_itemShortName();
            // The copy is built around the cloned store, so its properties read the same values as
            // this entity's.
            entity.entityCus = entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_itemShortName> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input stops here with null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> listCus = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                listCus.Add(list[i].EntityCustom);
            }

            // The stores are passed in list order, so the joined text follows the order of the
            // list.
            return ValuesConnectUtil.ConnectValuesWithChar(listCus, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_itemShortName> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // The same join with a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Bill_itemShortName> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_itemShortName> list = new List<Bill_itemShortName>();
            Bill_itemShortName entity = null;
            // A null table throws when dt.Rows is read, and a table with no rows yields an empty
            // list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_itemShortName();
                // 将列值设置到实体中
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column under its ColumnName, so extra columns in a query
                    // survive in the store even without a property.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
