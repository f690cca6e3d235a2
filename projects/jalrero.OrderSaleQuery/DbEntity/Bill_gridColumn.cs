// Bill_gridColumn of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/Bill_gridColumn.cs (the same class of another order tool) and fitted to this tool.
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleQuery.DbEntity
{

    /// <summary>
    /// Record for one column placed in a grid, backed by an EntityCustom bound to the
    /// "bill_gridColumn" table.
    /// </summary>
    public class Bill_gridColumn : BaseEntity
    {
        EntityCustom entityCus;
        public Bill_gridColumn()
        {
            this.entityCus = new EntityCustom("bill_gridColumn");
        }

        /// <summary>
        /// Returns the live store, not a copy.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return this.entityCus;
            }
        }
        #region 字段


        public int Id
        {
            set { this.entityCus["id"] = value; }
            get { return DataConvert.ToInt(this.entityCus["id"]); }
        }
        /// <summary>
        /// Gridname and Gridcode repeat the grid's own keys, and Columnname and Columncode use the
        /// same keys as Bill_column.
        /// </summary>
        public string Gridname
        {
            set { this.entityCus["gridname"] = value; }
            get { return DataConvert.ToString(this.entityCus["gridname"]); }
        }
        public string Gridcode
        {
            set { this.entityCus["gridcode"] = value; }
            get { return DataConvert.ToString(this.entityCus["gridcode"]); }
        }
        public string Columnname
        {
            set { this.entityCus["columnname"] = value; }
            get { return DataConvert.ToString(this.entityCus["columnname"]); }
        }
        public string Columncode
        {
            set { this.entityCus["columncode"] = value; }
            get { return DataConvert.ToString(this.entityCus["columncode"]); }
        }
        /// <summary>
        /// Sortindex is read as a whole number; it sets column order only where a caller sorts by
        /// it.
        /// </summary>
        public int Sortindex
        {
            set { this.entityCus["sortindex"] = value; }
            get { return DataConvert.ToInt(this.entityCus["sortindex"]); }
        }
        public DateTime Modifytime
        {
            set { this.entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
        }
        #endregion


        #region 方法
        /// <summary>
        /// 克隆方法，创建当前记录的一个副本
        /// </summary>
        public Bill_gridColumn Clone()
        {
            Bill_gridColumn clone = new Bill_gridColumn();
            // A cloned store keeps this record and its copy apart.
            clone.entityCus = this.entityCus.Clone();
            return clone;
        }

        /// <summary>
        /// Joins one field across the columns; a null or empty list gives null.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_gridColumn> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Comma-separated form of the join.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_gridColumn> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Copies every column of every row into a new record by column name; an empty table gives
        /// an empty list.
        /// </summary>
        public static IList<Bill_gridColumn> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_gridColumn> entityList = new List<Bill_gridColumn>();
            Bill_gridColumn entity = null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_gridColumn();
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
