/*
 * Stores one layout, identified by name and code, plus its modify time, in a keyed EntityCustom
 * store whose values the properties convert on each read. Static helpers build layouts from
 * DataTable rows and join one field across a list with ValuesConnectUtil.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using Renrafen.CommonUtil;


namespace jalrero.PDDOrderPrint.DbEntity
{
    public class Bill_grid : BaseEntity    
    {
        #region Members

        EntityCustom entityCus;
        public Bill_grid()
        {
            entityCus = new EntityCustom("bill_grid");
        }

        #endregion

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
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// get or set gridname.<br />
        /// 布局名称
        /// </summary>
        public string Gridname
        {
            get { return DataConvert.ToString(entityCus["gridname"]); }
            set { entityCus["gridname"] = value; }
        }
        /// <summary>
        /// get or set gridcode.<br />
        /// 布局编码
        /// </summary>
        public string Gridcode
        {
            // Bill_gridColumn carries the same gridcode key, so a layout row and its column rows
            // can be paired by this value.
            get { return DataConvert.ToString(entityCus["gridcode"]); }
            set { entityCus["gridcode"] = value; }
        }
        /// <summary>
        /// get or set modifytime.
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// The copy's own store is replaced by entityCus.Clone().
        /// </summary>
        public Bill_grid Clone()
        {
            Bill_grid bill_grid = new Bill_grid();
            bill_grid.entityCus = entityCus.Clone();
            return bill_grid;
        }

        /// <summary>
        /// Null or empty input gives null. Any other list has its stores passed on in order, and a
        /// null element throws when its EntityCustom is read.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_grid> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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

        public static string ConnectValuesWithChar(IList<Bill_grid> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Makes one layout per row, with all columns copied over by name. Zero rows yield an empty
        /// list, and a null dt throws on dt.Rows.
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
