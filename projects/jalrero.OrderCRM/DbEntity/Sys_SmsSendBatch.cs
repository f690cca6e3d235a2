/*
 * Wraps one record in a typed object whose four properties all go through a single keyed store,
 * entityCus, converting the stored value to int, string or DateTime on each read. List helpers
 * either fill new entities from DataTable rows or collect their stores so ValuesConnectUtil can
 * join one field into a string. Clone builds a fresh entity and swaps in a clone of this entity's
 * store.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.DbEntity
{
    public class Sys_SmsSendBatch : BaseEntity
    {
        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public string SendBatchNo
        {
            // The key is spelled sendbatchNo, not the property's casing, so a DataTable column
            // named sendbatchNo is what lands under it.
            get { return DataConvert.ToString(this.entityCus["sendbatchNo"]); }
            set { this.entityCus["sendbatchNo"] = value; }
        }

        public int TemplateType
        {
            get { return DataConvert.ToInt(this.entityCus["templateType"]); }
            set { this.entityCus["templateType"] = value; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime
        {
            // Reads the lower-case modifytime key; each read converts the stored value again.
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }


        /// <summary>
        /// Single store for all properties; EntityCustom exposes this very object, so changes
        /// through either path are shared.
        /// </summary>
        private EntityCustom entityCus;
        public Sys_SmsSendBatch()
        {
            entityCus = new EntityCustom("sys_smsSendBatch");
        }


        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public Sys_SmsSendBatch Clone()
        {
            Sys_SmsSendBatch entity = new Sys_SmsSendBatch();
            // The store built by the new entity's constructor is discarded and replaced by the
            // clone of this one's.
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
        public static string ConnectValuesWithChar(IList<Sys_SmsSendBatch> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null and empty lists both return null instead of calling the joiner.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> customList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Stores are added in list order, one for each entity.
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
        public static string ConnectValuesWithChar(IList<Sys_SmsSendBatch> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Delegates with ',' so the empty-list rule and joining stay in one place.
            return Sys_SmsSendBatch.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将DataTable中的内容复制到实体对象中(DataTable的字段名必须与实体对象的字段名相同)，以列表形式返回
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_SmsSendBatch> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_SmsSendBatch> list = new List<Sys_SmsSendBatch>();
            Sys_SmsSendBatch entity = null;
            // Each row gets its own new entity, so no values carry over between rows; zero rows
            // return an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sys_SmsSendBatch();
                foreach (DataColumn col in dt.Columns)
                {
                    // Each column is written under its own name, so only columns named like a
                    // property's key show through that property.
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
