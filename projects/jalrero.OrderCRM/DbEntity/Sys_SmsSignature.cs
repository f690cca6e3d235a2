/*
 * Holds one record as a typed object: each of its six properties reads or writes a named key in
 * the shared store entityCus, converting to int, string or DateTime on read. The static helpers
 * turn DataTable rows into new entities column by column, or gather each entity's store so
 * ValuesConnectUtil can join one field's values into a string. Clone returns a new entity whose
 * store is a clone of this one's.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.DbEntity
{
    public class Sys_SmsSignature : BaseEntity
    {
        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public string SignatureName
        {
            // The key is signaturename in lower case, which is the column name
            // TransDataTableToEntityList needs to fill this property.
            get { return DataConvert.ToString(this.entityCus["signaturename"]); }
            set { this.entityCus["signaturename"] = value; }
        }


        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }

        public string SignId
        {
            // Kept as a string, read from the signId key with a capital I.
            get { return DataConvert.ToString(this.entityCus["signId"]); }
            set { this.entityCus["signId"] = value; }
        }

        public int State
        {
            // An int read from the state key, converted from whatever the store holds on each
            // read.
            get { return DataConvert.ToInt(this.entityCus["state"]); }
            set { this.entityCus["state"] = value; }
        }

        public string Remark
        {
            get { return DataConvert.ToString(this.entityCus["remark"]); }
            set { this.entityCus["remark"] = value; }
        }


        /// <summary>
        /// Store behind every property; the EntityCustom override returns this object itself, so
        /// edits through it and through the properties meet.
        /// </summary>
        private EntityCustom entityCus;
        public Sys_SmsSignature()
        {
            entityCus = new EntityCustom("sys_smssignature");
        }


        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public Sys_SmsSignature Clone()
        {
            Sys_SmsSignature entity = new Sys_SmsSignature();
            // Replaces the store the constructor just made with a clone of this entity's, so the
            // copy starts with this entity's values.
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
        public static string ConnectValuesWithChar(IList<Sys_SmsSignature> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input returns null, not an empty string, and nothing is passed to the
            // joiner.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> customList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // One store per entity, added in list order.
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
        public static string ConnectValuesWithChar(IList<Sys_SmsSignature> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as separator and forwards, sharing all rules of the full overload.
            return Sys_SmsSignature.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将DataTable中的内容复制到实体对象中(DataTable的字段名必须与实体对象的字段名相同)，以列表形式返回
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_SmsSignature> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_SmsSignature> list = new List<Sys_SmsSignature>();
            Sys_SmsSignature entity = null;
            // An empty table yields an empty list; a null dt throws when its Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sys_SmsSignature();
                foreach (DataColumn col in dt.Columns)
                {
                    // Copies every column under its column name, including ones no property reads;
                    // two rows of four columns mean eight SetValue calls.
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
