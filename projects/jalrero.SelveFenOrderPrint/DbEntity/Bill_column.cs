/*
 * Wraps one bill_column row (id, width, column name and code, modify time) as typed properties
 * over a private EntityCustom keyed by column name. Rows come in through
 * TransDataTableToEntityList, ConnectValuesWithChar joins one field across a list of entities, and
 * Clone copies through EntityCustom.Clone.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public partial class Bill_column : BaseEntity
    {
        /// <summary>
        /// The only state; the properties hold no values of their own and go through this store.
        /// </summary>
        private EntityCustom entityCus = null;

        public Bill_column()
        {
            entityCus = new EntityCustom("bill_column");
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
        /// The width is read back through DataConvert.ToInt, so a stored string or other numeric
        /// type still comes out as int.
        /// </summary>
        public int Width
        {
            get { return DataConvert.ToInt(entityCus["width"]); }
            set { this.entityCus["width"] = value; }
        }

        public string Columnname
        {
            get { return DataConvert.ToString(entityCus["columnname"]); }
            set { this.entityCus["columnname"] = value; }
        }

        public string Columncode
        {
            get { return DataConvert.ToString(entityCus["columncode"]); }
            set { this.entityCus["columncode"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }

        public Bill_column Clone()
        {
            Bill_column entity = new Bill_column();
            // Replaces the store the new instance's constructor made, so the copy carries the
            // cloned values under the same table name.
            entity.entityCus = entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, so callers building text from the result must
            // handle null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> listCus = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                listCus.Add(list[i].EntityCustom);
            }

            // Joining, wrapping and trimming are left to ValuesConnectUtil, with the stores passed
            // in list order.
            return ValuesConnectUtil.ConnectValuesWithChar(listCus, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Defaults the separator to a comma.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Bill_column> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_column> list = new List<Bill_column>();
            Bill_column entity = null;
            // The loop walks rows in table order, so the list index matches the row index.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_column();
                // 将列值设置到实体中
                foreach (DataColumn dc in dt.Columns)
                {
                    // Sets every column by its ColumnName, so a column whose name differs from a
                    // property key never shows through that property.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
