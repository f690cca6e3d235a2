/*
 * Maps one row of the bill_appraiseTemplate table onto typed properties, keeping every value in a
 * single EntityCustom store keyed by lower-case column name. Each property setter writes into that
 * store and each getter reads it back through DataConvert, so there is no second copy of any
 * field. TransDataTableToEntityList builds one entity per DataTable row by copying each column
 * into a fresh store. The ConnectValuesWithChar overloads hand the stores of a list to
 * ValuesConnectUtil to join one field's values into a string. Clone gives a new entity holding the
 * result of EntityCustom.Clone.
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
    public class Bill_appraiseTemplate : BaseEntity
    {
        /// <summary>
        /// Holds every column value; the typed properties below are only views over it.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_appraiseTemplate()
        {
            // The table name given here ties the store to bill_appraiseTemplate.
            this.entityCus = new EntityCustom("bill_appraiseTemplate");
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
        /// 评价等级
        /// </summary>
        public int Appraiselevel
        {
            // AppraiseLevelGetter.GetAppraiseLevel maps 3, 2 and 1 to labels and gives an empty
            // string for any other value stored here.
            set { entityCus["appraiselevel"] = value; }
            get { return DataConvert.ToInt(entityCus["appraiselevel"]); }
        }

        /// <summary>
        /// 评价内容
        /// </summary>
        public string Appraisecontent
        {
            set { entityCus["appraisecontent"] = value; }
            get { return DataConvert.ToString(entityCus["appraisecontent"]); }
        }

        /// <summary>
        /// 是否默认评价
        /// </summary>
        public bool IsDefault
        {
            set { entityCus["isdefault"] = value; }
            get { return DataConvert.ToBoolean(entityCus["isdefault"]); }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime Modifytime
        {
            set { entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
        }

        public Bill_appraiseTemplate Clone()
        {
            Bill_appraiseTemplate newEntity = new Bill_appraiseTemplate();
            // Replaces the empty store set by the constructor, so the copy carries the cloned
            // values rather than none.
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
        public static string ConnectValuesWithChar(IList<Bill_appraiseTemplate> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string, and ValuesConnectUtil is
            // never called.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // The joining works on the raw stores, not on the entities, so only the stores are
            // collected.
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
        public static string ConnectValuesWithChar(IList<Bill_appraiseTemplate> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to a comma; a null or empty list still yields null through the
            // other overload.
            return Bill_appraiseTemplate.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Bill_appraiseTemplate> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_appraiseTemplate> list = new List<Bill_appraiseTemplate>();
            Bill_appraiseTemplate entity = null;

            // A table with no rows gives an empty list, not null; a null dt throws on dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity per row, so no two rows share a store.
                entity = new Bill_appraiseTemplate();

                // Each column is copied by its ColumnName, including any column that no property
                // reads.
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
