/*
 * Wraps one row of the bill_itemShortName table as a typed entity. Each property reads or writes a
 * named column in a per-instance EntityCustom store, converting through DataConvert on read.
 * Static helpers build a list of these entities from a DataTable. They also join one column's
 * values across a list into a single string by handing the underlying EntityCustom objects to
 * ValuesConnectUtil. Clone gives a new entity whose store comes from EntityCustom.Clone.
 */
using System.Collections.Generic;
using System.Data;
using System;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class Bill_itemShortName : BaseEntity
    {

        /// <summary>
        /// Holds every column value for this row; all properties go through it, and the
        /// EntityCustom property exposes it to the base class and to the static helpers.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_itemShortName()
        {
            // Each instance gets its own store bound to the table name bill_itemShortName.
            entityCus = new EntityCustom("bill_itemShortName");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        #region 业务属性

        public int Id
        {
            // The properties keep no value of their own, so reading Id returns whatever
            // DataConvert.ToInt makes of the value stored under the "id" key.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public string Itemname
        {
            get { return DataConvert.ToString(entityCus["itemname"]); }
            set { entityCus["itemname"] = value; }
        }

        public string Itemshortname
        {
            get { return DataConvert.ToString(entityCus["itemshortname"]); }
            set { entityCus["itemshortname"] = value; }
        }

        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
        }

        public string Onlinekey
        {
            get { return DataConvert.ToString(entityCus["onlinekey"]); }
            set { entityCus["onlinekey"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        public string Weight
        {
            get { return DataConvert.ToString(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }



        #endregion

        #region 其他方法

        public Bill_itemShortName Clone()
        {
            Bill_itemShortName obj = new Bill_itemShortName();
            // The store made by the new instance's constructor is replaced by the clone of this
            // one, so the copy carries the column values set here.
            obj.entityCus = this.entityCus.Clone();
            return obj;
        }


        /// <summary>
        /// 将单据列表中的字段值拼接（默认用英文逗号分割）
        /// </summary>
        /// <param name="list">要拼接的单据列表</param>
        /// <param name="fieldName">要取值的字段名</param>
        /// <param name="wrapCharType">字段值的包围字符类型</param>
        /// <param name="trim">是否需要移除字符串首尾的空格</param>
        /// <returns>拼接字符串</returns>
        public static string ConnectValuesWithChar(IList<Bill_itemShortName> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as the overload below, with ',' fixed as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将单据列表中的字段值拼接
        /// </summary>
        /// <param name="list">要拼接的单据列表</param>
        /// <param name="fieldName">要取值的字段名</param>
        /// <param name="connectChar">用来拼接的字符</param>
        /// <param name="wrapCharType">字段值的包围字符类型</param>
        /// <param name="trim">是否需要移除字符串首尾的空格</param>
        /// <returns>拼接字符串</returns>
        public static string ConnectValuesWithChar(IList<Bill_itemShortName> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string, before ValuesConnectUtil is
            // reached.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // Only the stores are passed on, in list order, so the joining works on the column
            // values they hold.
            IList<EntityCustom> customList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                customList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(customList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 将数据表转换成实体列表
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns>实体列表</returns>
        public static IList<Bill_itemShortName> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_itemShortName> list = new List<Bill_itemShortName>();
            Bill_itemShortName entity = null;
            // A table with no rows gives an empty list, and a null dt throws when Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_itemShortName();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Column names become the store keys, so a column named itemname is what the
                    // Itemname property reads back.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }

            return list;
        }

        #endregion
    }
}
