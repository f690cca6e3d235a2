/*
 * Wraps one bill_grid row (grid name and code, modify time) as typed properties over a private
 * EntityCustom keyed by column name. Lists come from a DataTable through
 * TransDataTableToEntityList, ConnectValuesWithChar joins one field across a list of entities, and
 * Clone copies the store through EntityCustom.Clone.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public partial class Bill_grid : BaseEntity
    {
        /// <summary>
        /// Set by the constructor with the table name, and swapped for a cloned store by Clone.
        /// </summary>
        private EntityCustom entityCus = null;

        public Bill_grid()
        {
            entityCus = new EntityCustom("bill_grid");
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
        /// The key string here must match the column name that TransDataTableToEntityList copies,
        /// or this getter reads a slot that was never set.
        /// </summary>
        public string Gridname
        {
            get { return DataConvert.ToString(entityCus["gridname"]); }
            set { this.entityCus["gridname"] = value; }
        }

        public string Gridcode
        {
            get { return DataConvert.ToString(entityCus["gridcode"]); }
            set { this.entityCus["gridcode"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }

        public Bill_grid Clone()
        {
            Bill_grid entity = new Bill_grid();
            entity.entityCus = entityCus.Clone();
            // Returns a new entity; this one is left unchanged.
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_grid> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null rather than an empty string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> listCus = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                listCus.Add(list[i].EntityCustom);
            }

            // The entities' stores are handed to ValuesConnectUtil in list order for joining.
            return ValuesConnectUtil.ConnectValuesWithChar(listCus, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_grid> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Calls the full overload with a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Bill_grid> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_grid> list = new List<Bill_grid>();
            Bill_grid entity = null;
            // Makes one new entity for each row in table order, and an empty table gives an empty
            // list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_grid();
                // 将列值设置到实体中
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each cell is stored under its column's name, including columns that no
                    // property reads.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
