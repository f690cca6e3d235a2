/*
 * Maps one row of the bill_gridColumn table, which holds a grid's name and code, a column's name
 * and code, a sort index and a modify time. Every value lives in one EntityCustom store keyed by
 * lower-case column name, and the typed properties only write to it or read it back through
 * DataConvert. TransDataTableToEntityList fills one fresh entity per DataTable row from all of its
 * columns. The two ConnectValuesWithChar overloads gather the stores of a list and pass them to
 * ValuesConnectUtil to join one field into a string. Clone returns a new entity whose store comes
 * from EntityCustom.Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.SelveFenOrderPrint.DbEntity
{
    /// <summary>
    /// 表实体类
    /// </summary>
    public class Bill_gridColumn : BaseEntity
    {
        /// <summary>
        /// Single backing store for all fields; no property keeps its own value.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_gridColumn()
        {
            // Binds the store to the bill_gridColumn table name.
            this.entityCus = new EntityCustom("bill_gridColumn");
        }


        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }


        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            set { entityCus["id"] = value; }
            get { return DataConvert.ToInt(entityCus["id"]); }
        }

        /// <summary>
        /// 表格名称
        /// </summary>
        public string Gridname
        {
            set { entityCus["gridname"] = value; }
            get { return DataConvert.ToString(entityCus["gridname"]); }
        }

        /// <summary>
        /// 表格编码
        /// </summary>
        public string Gridcode
        {
            set { entityCus["gridcode"] = value; }
            get { return DataConvert.ToString(entityCus["gridcode"]); }
        }


        /// <summary>
        /// 列名称
        /// </summary>
        public string Columnname
        {
            set { entityCus["columnname"] = value; }
            get { return DataConvert.ToString(entityCus["columnname"]); }
        }

        /// <summary>
        /// 列编码
        /// </summary>
        public string Columncode
        {
            set { entityCus["columncode"] = value; }
            get { return DataConvert.ToString(entityCus["columncode"]); }
        }


        /// <summary>
        /// 排序
        /// </summary>
        public int Sortindex
        {
            set { entityCus["sortindex"] = value; }
            // Read back as an int through DataConvert, so the ordering value must be numeric.
            get { return DataConvert.ToInt(entityCus["sortindex"]); }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime Modifytime
        {
            set { entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
        }

        public Bill_gridColumn Clone()
        {
            Bill_gridColumn newEntity = new Bill_gridColumn();
            // Overwrites the constructor's empty store with a clone of this one, so the new entity
            // starts with the same values.
            newEntity.entityCus = this.entityCus.Clone();

            return newEntity;
        }

        /// <summary>
        /// 合并集合的指定字段值，典型的如说把id值取出来连接成一个字符串，可以用来作为 in 语句的参数等
        /// </summary>
        /// <param name="list">查询结果集</param>
        /// <param name="fieldName">合并的字段名</param>
        /// <param name="connectChar">连接分隔符</param>
        /// <param name="wrapCharType">值两边是否附带引号</param>
        /// <param name="trim">是否去除值两边的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Bill_gridColumn> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null, not an empty string, for a null or empty list, without calling
            // ValuesConnectUtil.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // Only the underlying stores are handed on, one per entity, in list order.
            IList<EntityCustom> newList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                newList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(newList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 合并集合的指定字段值，典型的如说把id值取出来连接成一个字符串，可以用来作为 in 语句的参数等
        /// </summary>
        /// <param name="list">查询结果集</param>
        /// <param name="fieldName">合并的字段名</param>
        /// <param name="wrapCharType">值两边是否附带引号</param>
        /// <param name="trim">是否去除值两边的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Bill_gridColumn> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses a comma as the separator; a null or empty list still comes back as null from
            // the overload it calls.
            return Bill_gridColumn.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Bill_gridColumn> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_gridColumn> list = new List<Bill_gridColumn>();
            Bill_gridColumn entity = null;

            // Zero rows give an empty list rather than null; passing a null dt throws when dt.Rows
            // is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row gets its own entity, so changing one never touches another.
                entity = new Bill_gridColumn();

                // All columns are copied under their ColumnName, even ones no property exposes.
                foreach (DataColumn col in dt.Columns)
                {
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                }

                list.Add(entity);
            }

            return list;
        }

    }
}
