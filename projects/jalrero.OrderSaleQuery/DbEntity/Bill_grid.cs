// Bill_grid of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/Bill_grid.cs (the same class of another order tool) and fitted to this tool.
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleQuery.DbEntity
{

    /// <summary>
    /// Record for a grid layout, backed by an EntityCustom bound to the "bill_grid" table.
    /// </summary>
    public class Bill_grid : BaseEntity
    {
        EntityCustom entityCus;
        public Bill_grid()
        {
            this.entityCus = new EntityCustom("bill_grid");
        }

        /// <summary>
        /// Returns the live store, so changes through it show in the properties.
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
        public string Gridname
        {
            set { this.entityCus["gridname"] = value; }
            get { return DataConvert.ToString(this.entityCus["gridname"]); }
        }
        /// <summary>
        /// Gridcode is held as a string; Bill_gridColumn stores the same "gridcode" key.
        /// </summary>
        public string Gridcode
        {
            set { this.entityCus["gridcode"] = value; }
            get { return DataConvert.ToString(this.entityCus["gridcode"]); }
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
        public Bill_grid Clone()
        {
            Bill_grid clone = new Bill_grid();
            // The store is cloned so the copy can change on its own.
            clone.entityCus = this.entityCus.Clone();
            return clone;
        }

        /// <summary>
        /// Joins one field across the grids; a null or empty list returns null.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_grid> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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
        /// Join with a comma as the separator.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_grid> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Each row becomes a record with every column copied by name; no rows give an empty list.
        /// </summary>
        public static IList<Bill_grid> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_grid> entityList = new List<Bill_grid>();
            Bill_grid entity = null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_grid();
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
