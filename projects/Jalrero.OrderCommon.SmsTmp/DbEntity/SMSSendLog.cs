/*
 * Maps one row of the sys_SmsSendLog table onto typed properties. Each property reads its column
 * from one shared EntityCustom bag through DataConvert, and writes the raw value back under the
 * same key. Rows come either from setting properties on a new instance or from
 * TransDataTableToEntityList, which copies every DataTable column by name. Static helpers join one
 * column's values across a list by passing the underlying EntityCustom objects to
 * ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.SmsTmp.DbEntity
{
    // sys_SmsSendLog
    public class SMSSendLog : BaseEntity
    {
        /// <summary>
        /// Holds every column value; the properties and the static helpers all go through it, and
        /// Clone replaces it with a copy.
        /// </summary>
        private EntityCustom entityCus = null;

        public SMSSendLog()
        {
            // The table name given here ties the bag to sys_SmsSendLog.
            entityCus = new EntityCustom("sys_SmsSendLog");       
        }
        
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }
            
            
        public int id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 系统短信模板 1 先付款
        /// </summary>
        public string TemplateType
        {
            // The property name and the column key differ: TemplateType is stored under pTemp, so
            // a loaded DataTable needs a pTemp column for this to be filled.
            get { return DataConvert.ToString(entityCus["pTemp"]); }
            set { entityCus["pTemp"] = value; }
        }
        /// <summary>
        /// 商品 短信模板
        /// </summary>
        public string TemplateSkuName
        {
            // Stored under cTemp, not under the property name.
            get { return DataConvert.ToString(entityCus["cTemp"]); }
            set { entityCus["cTemp"] = value; }
        }
        /// <summary>
        /// 发送手机号
        /// </summary>
        public string SendMobile
        {
            get { return DataConvert.ToString(entityCus["mobile"]); }
            set { entityCus["mobile"] = value; }
        }
        public string SendMessage
        {
            get { return DataConvert.ToString(entityCus["content"]); }
            set { entityCus["content"] = value; }
        }
        public string SendTime
        {
            // SendTime is read from the modifyTime column as text; DataConvert.ToString turns
            // whatever the bag holds into a string.
            get { return DataConvert.ToString(entityCus["modifyTime"]); }
            set { entityCus["modifyTime"] = value; }
        }
        public string SendState
        {
            get { return DataConvert.ToString(entityCus["state"]); }
            set { entityCus["state"] = value; }
        }
        /// <summary>
        /// 模板编号
        /// </summary>
        public string SendTemplateProudctId
        {
            // The column key is productId.
            get { return DataConvert.ToString(entityCus["productId"]); }
            set { entityCus["productId"] = value; }
        }

        public string errorMsg
        {
            get { return DataConvert.ToString(entityCus["errorMsg"]); }
            set { entityCus["errorMsg"] = value; }
        }
        /// <summary>
        /// 发送批次
        /// </summary>
        public string BatchNo
        {
            get { return DataConvert.ToString(entityCus["batchNo"]); }
            set { entityCus["batchNo"] = value; }
        }
        public string UserName
        {
            get { return DataConvert.ToString(entityCus["userName"]); }
            set { entityCus["userName"] = value; }
        }

        public  SMSSendLog Clone()
        {
            SMSSendLog result = new SMSSendLog();
            // The new instance's own bag is replaced by a copy of this one, so setters on the
            // clone write to a separate EntityCustom object.
            result.entityCus = this.entityCus.Clone();
            return result;
        }



        public static string ConnectValuesWithChar(IList<SMSSendLog> list,
            string fieldName, char connectChar,
            WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null rather than an empty string, so callers must check
            // for null.
            if (list == null || list.Count <= 0) return null;
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Only the bags are passed on, so fieldName must be a column key such as mobile or
                // batchNo, not a property name like SendMobile.
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(
                entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<SMSSendLog> list,
            string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as the full overload, with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<SMSSendLog> TransDataTableToEntityList(DataTable dt)
        {
            IList<SMSSendLog> result = new List<SMSSendLog>();
            SMSSendLog obj = null;
            // dt must not be null; a table with zero rows gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new instance for each row keeps the list entries independent, even though obj
                // is declared outside the loop.
                obj = new SMSSendLog();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied under its own name with no filtering, and properties
                    // find values only under the keys they use.
                    obj.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                result.Add(obj);
            }
            return result;
        }
    }
}
