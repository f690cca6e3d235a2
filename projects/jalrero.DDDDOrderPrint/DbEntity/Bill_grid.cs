/*
 * Wraps one bill_grid row, which holds a print template's name, code and modify time. The
 * properties read and write a private EntityCustom through DataConvert, and the same store is
 * exposed to BaseEntity. The static helpers load lists from a DataTable or join one field across a
 * list through ValuesConnectUtil, and Clone copies an instance through its store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    /// <summary>
    /// 打印模板
    /// </summary>
	public class Bill_grid : BaseEntity
    {
        /// <summary>
        /// This store holds every field. The property keys are lowercase ("gridname", "gridcode"),
        /// while rows loaded from a DataTable are stored under their column names as given.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_grid()
        {
            // A fresh store labelled "bill_grid" is created for each instance.
            entityCus = new EntityCustom("bill_grid");
        }

        public override EntityCustom EntityCustom  
        {
            get{ return entityCus;  }
        }

        /// <summary>
        /// 自增长ID
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 模板名称
        /// </summary>
        public string Gridname
        {
            get { return DataConvert.ToString(entityCus["gridname"]); }
            set { entityCus["gridname"] = value; }
        }
        /// <summary>
        /// 模板编码
        /// </summary>
        public string Gridcode
        {
            get { return DataConvert.ToString(entityCus["gridcode"]); }
            set { entityCus["gridcode"] = value; }
        }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public Bill_grid Clone()
        {
            Bill_grid entity = new Bill_grid();
            // The store created by the constructor is replaced by this.entityCus.Clone(), so the
            // result holds whatever that call returns.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_grid> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null, not "", so callers must check for null before using
            // the joined text.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> entityCustomList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCustomList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityCustomList, fieldName, connectChar, wrapCharType, trim);
        }
        /// <summary>
        /// This overload only supplies ',' as the separator and passes every other argument through
        /// unchanged.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_grid> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable转实体
        /// </summary>
        /// <param name="dt">DataTable对象</param>
        /// <returns>实体</returns>
        public static IList<Bill_grid> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_grid> list = new List<Bill_grid>();
            Bill_grid entity = null;
            // Each row becomes a new Bill_grid with every column copied by name. Zero rows give an
            // empty list, and a null dt throws at dt.Rows.
            for(int i=0;i<dt.Rows.Count;i++)
            {
                entity = new Bill_grid();
                foreach(DataColumn column in dt.Columns)
                {
                    entity.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
