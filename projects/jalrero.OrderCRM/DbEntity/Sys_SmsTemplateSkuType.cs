/*
 * Represents one record as a typed object whose properties each read or write a key in one shared
 * store, entityCus, with the value converted to int, string or DateTime on every read. Two list
 * helpers sit on top: one fills a new entity from each DataTable row by copying every column, the
 * other collects each entity's store in order and passes them to ValuesConnectUtil to join one
 * field. Clone builds a new entity and gives it a clone of this one's store.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.DbEntity
{
    public class Sys_SmsTemplateSkuType : BaseEntity
    {
        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public int TemplateType
        {
            // All keys in this type are lower case, such as templatetype, and a DataTable column
            // must carry that exact name to land under the key this property reads.
            get { return DataConvert.ToInt(this.entityCus["templatetype"]); }
            set { this.entityCus["templatetype"] = value; }
        }

        public int TemplateSkuId
        {
            get { return DataConvert.ToInt(this.entityCus["templateskuid"]); }
            set { this.entityCus["templateskuid"] = value; }
        }

        public string TemplateSkuName
        {
            get { return DataConvert.ToString(this.entityCus["templateskuname"]); }
            set { this.entityCus["templateskuname"] = value; }
        }


        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime
        {
            // Read from modifytime and converted to DateTime each time.
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }



        /// <summary>
        /// Backing store for every property; EntityCustom returns this same instance, so a write
        /// made through it changes what the properties return.
        /// </summary>
        private EntityCustom entityCus;
        public Sys_SmsTemplateSkuType()
        {
            entityCus = new EntityCustom("sys_smsTemplateSkuType");
        }


        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public Sys_SmsTemplateSkuType Clone()
        {
            Sys_SmsTemplateSkuType entity = new Sys_SmsTemplateSkuType();
            // Swaps out the store made by the constructor for a clone of this entity's.
            entity.entityCus = this.entityCus.Clone();
            return entity;
        }

        /// <summary>
        /// 链接集合中某字段成字符串
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName"></param>
        /// <param name="connectChar"></param>
        /// <param name="wrapCharType"></param>
        /// <param name="trim"></param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_SmsTemplateSkuType> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null back, so callers must handle null before using the
            // result.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> customList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Each entity contributes its store, in list order.
                customList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(customList, fieldName, connectChar, wrapCharType, trim);
        }


        /// <summary>
        /// 链接集合中某字段成字符串，连接符默认是','
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName"></param>
        /// <param name="wrapCharType"></param>
        /// <param name="trim"></param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_SmsTemplateSkuType> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Supplies ',' and forwards, so the null-on-empty rule also applies here.
            return Sys_SmsTemplateSkuType.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将DataTable中的内容复制到实体对象中(DataTable的字段名必须与实体对象的字段名相同)，以列表形式返回
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_SmsTemplateSkuType> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_SmsTemplateSkuType> list = new List<Sys_SmsTemplateSkuType>();
            Sys_SmsTemplateSkuType entity = null;
            // Zero rows produce an empty list rather than null; each row gets a fresh entity so no
            // values carry over.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sys_SmsTemplateSkuType();
                foreach (DataColumn col in dt.Columns)
                {
                    // Writes every column under its own name; three rows of five columns mean
                    // fifteen SetValue calls.
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
