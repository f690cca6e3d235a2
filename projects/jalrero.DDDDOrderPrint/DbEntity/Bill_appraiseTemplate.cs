/*
 * Wraps one row of the bill_appraiseTemplate table. Every property reads and writes a named slot
 * in a private EntityCustom, and DataConvert converts the value on the way out. The overridden
 * EntityCustom property hands that same store to the BaseEntity layer, so anything set through a
 * property is what that layer sees. TransDataTableToEntityList builds instances from a DataTable.
 * ConnectValuesWithChar joins one field across a list by passing the wrapped stores to
 * ValuesConnectUtil, and Clone copies an instance by cloning its store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    /// <summary>
    /// 好评模板
    /// </summary>
	public class Bill_appraiseTemplate : BaseEntity
    {
        /// <summary>
        /// This is the only backing store. The getters read lowercase keys such as "appraiselevel",
        /// while TransDataTableToEntityList writes under each DataTable column name exactly as
        /// given.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_appraiseTemplate()
        {
            // Each instance starts with its own store labelled "bill_appraiseTemplate", so
            // separately constructed templates never share values.
            entityCus = new EntityCustom("bill_appraiseTemplate");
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
        /// 评价等级0-5
        /// </summary>
        public int Appraiselevel
        {
            // The getter returns whatever int is stored; the 0-5 range in the summary is not
            // checked by the setter.
            get { return DataConvert.ToInt(entityCus["appraiselevel"]); }
            set { entityCus["appraiselevel"] = value; }
        }
        /// <summary>
        /// 评价内容
        /// </summary>
        public string Appraisecontent
        {
            get { return DataConvert.ToString(entityCus["appraisecontent"]); }
            set { entityCus["appraisecontent"] = value; }
        }
        /// <summary>
        /// 是否为默认模板
        /// </summary>
        public Boolean IsDefault
        {
            get { return DataConvert.ToBoolean(entityCus["isdefault"]); }
            set { entityCus["isdefault"] = value; }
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
        public Bill_appraiseTemplate Clone()
        {
            Bill_appraiseTemplate entity = new Bill_appraiseTemplate();
            // The constructor call above builds a store that is thrown away at once; the copy
            // keeps whatever this.entityCus.Clone() returns.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        public static string ConnectValuesWithChar(IList<Bill_appraiseTemplate> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string, and ValuesConnectUtil
            // is never called in that case.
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
        /// Same as the overload above with the separator fixed to a comma. For example, templates
        /// with ids 3 and 7 and fieldName "id" reach ValuesConnectUtil with ',' as the join
        /// character.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_appraiseTemplate> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable转实体
        /// </summary>
        /// <param name="dt">DataTable对象</param>
        /// <returns>实体</returns>
        public static IList<Bill_appraiseTemplate> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_appraiseTemplate> list = new List<Bill_appraiseTemplate>();
            Bill_appraiseTemplate entity = null;
            // Builds one entity per row, in DataTable order, and copies every column, including
            // columns that no property reads. An empty table gives an empty list, and a null dt
            // throws NullReferenceException at dt.Rows.
            for(int i=0;i<dt.Rows.Count;i++)
            {
                entity = new Bill_appraiseTemplate();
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
