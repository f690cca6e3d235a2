/*
 * Wraps one bill_gridColumn row, which describes a single column of a print template. Each column
 * carries its grid's name and code alongside its own name, code and sort index. All properties go
 * through a private EntityCustom that is also exposed to BaseEntity. TransDataTableToEntityList
 * fills instances row by row from a DataTable, ConnectValuesWithChar joins one field across a list
 * via ValuesConnectUtil, and Clone copies the store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    /// <summary>
    /// 打印模板列
    /// </summary>
	public class Bill_gridColumn : BaseEntity
    {
        /// <summary>
        /// This store backs every property. The getters use lowercase keys such as "columncode" and
        /// "sortindex", and TransDataTableToEntityList writes under the DataTable's column names
        /// unchanged.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_gridColumn()
        {
            // Every instance gets its own store labelled "bill_gridColumn".
            entityCus = new EntityCustom("bill_gridColumn");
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
        /// 冗余字段
        /// </summary>
        public string Gridname
        {
            // The grid name and code are copied onto each column row. Nothing in this class links
            // them to a Bill_grid instance or keeps the two in step.
            get { return DataConvert.ToString(entityCus["gridname"]); }
            set { entityCus["gridname"] = value; }
        }
        /// <summary>
        /// 冗余字段
        /// </summary>
        public string Gridcode
        {
            get { return DataConvert.ToString(entityCus["gridcode"]); }
            set { entityCus["gridcode"] = value; }
        }
        /// <summary>
        /// 字段名
        /// </summary>
        public string Columnname
        {
            get { return DataConvert.ToString(entityCus["columnname"]); }
            set { entityCus["columnname"] = value; }
        }
        /// <summary>
        /// 字段编码
        /// </summary>
        public string Columncode
        {
            get { return DataConvert.ToString(entityCus["columncode"]); }
            set { entityCus["columncode"] = value; }
        }
        /// <summary>
        /// 展示顺序
        /// </summary>
        public int Sortindex
        {
            // The sort index is stored exactly as set; nothing in this class sorts or checks it,
            // so ordering columns by it is up to the caller.
            get { return DataConvert.ToInt(entityCus["sortindex"]); }
            set { entityCus["sortindex"] = value; }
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
        public Bill_gridColumn Clone()
        {
            Bill_gridColumn entity = new Bill_gridColumn();
            // The throwaway store from the constructor is replaced by the result of
            // this.entityCus.Clone().
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_gridColumn> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, so no call reaches ValuesConnectUtil and callers
            // see null instead of an empty string.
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
        /// This overload uses a comma as the separator. For example, joining "columncode" over
        /// three columns hands ValuesConnectUtil those three stores and ','.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_gridColumn> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable转实体
        /// </summary>
        /// <param name="dt">DataTable对象</param>
        /// <returns>实体</returns>
        public static IList<Bill_gridColumn> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_gridColumn> list = new List<Bill_gridColumn>();
            Bill_gridColumn entity = null;
            // The result holds one Bill_gridColumn per row in DataTable order, with every column
            // stored under its ColumnName. An empty table yields an empty list, and a null dt
            // throws NullReferenceException.
            for(int i=0;i<dt.Rows.Count;i++)
            {
                entity = new Bill_gridColumn();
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
