/*
 * Wraps one row of the bill_column table as an entity whose typed properties read and write a
 * private EntityCustom store by column key, converting through DataConvert on every get. Entities
 * come from the constructor or from TransDataTableToEntityList, which fills a fresh store per
 * DataTable row. Clone returns a new entity backed by entityCus.Clone(), and both
 * ConnectValuesWithChar overloads collect each item's store and hand them to ValuesConnectUtil to
 * join one field's values into a string.
 */
using System;
using System.Collections.Generic;

using Renrafen.CommonUtil;

namespace jalrero.BBOrderPrint.DbEntity
{
    /// <summary>
    /// 动态列表
    /// </summary>
    public class Bill_column : BaseEntity
    {
        /// <summary>
        /// 实体
        /// </summary>
        private EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Bill_column()
        {
            // Binds the store to the table name bill_column; without this the EntityCustom
            // override would return null.
            entityCus = new EntityCustom("bill_column");
        }

        /// <summary>
        /// 实体对象
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        /// <summary>
        /// id
        /// </summary>
        public int Id
        {
            // Reads the literal key id, so a row loaded by TransDataTableToEntityList fills this
            // only when its DataTable column carries that name.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// width
        /// </summary>
        public int Width
        {
            get { return DataConvert.ToInt(entityCus["width"]); }
            set { entityCus["width"] = value; }
        }

        /// <summary>
        /// columnname
        /// </summary>
        public string Columnname
        {
            get { return DataConvert.ToString(entityCus["columnname"]); }
            set { entityCus["columnname"] = value; }
        }

        /// <summary>
        /// columncode
        /// </summary>
        public string Columncode
        {
            get { return DataConvert.ToString(entityCus["columncode"]); }
            set { entityCus["columncode"] = value; }
        }

        /// <summary>
        /// modifytime
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns>Bill_column</returns>
        public Bill_column Clone()
        {
            Bill_column Bill_column = new Bill_column();
            // Swaps the constructor's fresh store for whatever entityCus.Clone() returns; the
            // private field is reachable here because both objects are of the same class.
            Bill_column.entityCus = entityCus.Clone();
            return Bill_column;
        }

        /// <summary>
        /// 用&#160;连接多个值成为一串字符串
        /// </summary>
        /// <param name="list">实体存储的数据集合</param>
        /// <param name="fieldName">列名</param>
        /// <param name="wrapCharType">字符值两边加的类型号,如：WrapCharType.Single则为 ,'aa','bb' </param>
        /// <param name="trim">前后空格是否要去掉</param>
        /// <returns>string</returns>
        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName,
            Char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string, so callers must null-check
            // the result.
            if (list != null && list.Count > 0)
            {
                IList<EntityCustom> entityCusList = new List<EntityCustom>();
                for (int i = 0; i < list.Count; i++)
                {
                    entityCusList.Add(list[i].EntityCustom);
                }
                // Only the backing stores are passed on; joining, wrapping and trimming of the
                // named field all happen inside ValuesConnectUtil.
                return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName,
                    connectChar, wrapCharType, trim);

            }
            return null;
        }

        /// <summary>
        /// 用,]连接多个值成为一串字符串
        /// </summary>
        /// <param name="list">实体存储的数据集合</param>
        /// <param name="fieldName">列名</param>
        /// <param name="wrapCharType">字符值两边加的类型号,如：WrapCharType.Single则为 ,'aa','bb' </param>
        /// <param name="trim">前后空格是否要去掉</param>
        /// <returns>string</returns>
        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }


        #region 数据转换

        /// <summary>
        /// 转换为Bill_column对象集合
        /// </summary>
        /// <param name="dt">查询集合</param>
        /// <returns>IList< Bill_column></returns>
        public static IList<Bill_column> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Bill_column> list = new List<Bill_column>();
            Bill_column Bill_column = null;
            // dt.Rows is read directly, so a null table throws; an empty table gives an empty
            // list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row gets a new entity so list items never share one store.
                Bill_column = new Bill_column();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // Every column is stored under its own name with the raw cell value, DBNull
                    // included; conversion happens later in the property getters.
                    Bill_column.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(Bill_column);
            }
            return list;
        }
        #endregion
    }
}
