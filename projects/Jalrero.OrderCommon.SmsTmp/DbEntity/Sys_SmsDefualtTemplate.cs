/*
 * Maps a row of sys_smsDefaultTemplate, a shop's default SMS template settings, onto typed
 * properties backed by one EntityCustom bag. Reads go through DataConvert and writes store raw
 * values under lowercase column keys. Instances are built directly or from a DataTable by copying
 * each column by name, and static helpers join one column's values across a list through
 * ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Renrafen.CommonUtil;


namespace Jalrero.OrderCommon.SmsTmp.DbEntity
{
    // sys_smsDefaultTemplate
    public class Sys_SmsDefualtTemplate : BaseEntity
    {
        /// <summary>
        /// Holds all column values; every property, Clone and the static helpers use it.
        /// </summary>
        private EntityCustom entityCus = null;

        public Sys_SmsDefualtTemplate()
        {
            // The table name given here ties the bag to sys_smsDefaultTemplate.
            entityCus = new EntityCustom("sys_smsDefaultTemplate");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }


        /// <summary>
        /// 自增id
        /// </summary>
        public int Id
        {
            // All keys in this class are lowercase, unlike the mixed-case keys such as productId
            // in SMSSendLog.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 店铺id
        /// </summary>
        public string ShopId
        {
            get { return DataConvert.ToString(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }
        /// <summary>
        /// 原始链接编号
        /// </summary>
        public string TemplateProductId
        {
            get { return DataConvert.ToString(entityCus["templateproductid"]); }
            set { entityCus["templateproductid"] = value; }
        }
        /// <summary>
        /// 短信类型1全量短信，0差异化短信
        /// </summary>
        public int TemplateType
        {
            // Read as an int here, whereas SMSSendLog keeps its TemplateType as a string under
            // pTemp; the DAO and service methods take this int form.
            get { return DataConvert.ToInt(entityCus["templatetype"]); }
            set { entityCus["templatetype"] = value; }
        }
        /// <summary>
        /// 短信模板id
        /// </summary>
        public int TemplateId
        {
            // DataConvert.ToInt turns the stored value into an int.
            get { return DataConvert.ToInt(entityCus["templateid"]); }
            set { entityCus["templateid"] = value; }
        }
        /// <summary>
        /// 商品短信模板id
        /// </summary>
        public int TemplateSkuId
        {
            get { return DataConvert.ToInt(entityCus["templateskuid"]); }
            set { entityCus["templateskuid"] = value; }
        }
        public string TemplateSkuName
        {
            get { return DataConvert.ToString(entityCus["templateskuname"]); }
            set { entityCus["templateskuname"] = value; }
        }
        /// <summary>
        /// 是否开启短信
        /// </summary>
        public string IsWork
        {
            // IsWork is held as a string, not a bool, so callers compare its text.
            get { return DataConvert.ToString(entityCus["iswork"]); }
            set { entityCus["iswork"] = value; }
        }
        /// <summary>
        /// 短信模板
        /// </summary>
        public string TemplateMessage
        {
            get { return DataConvert.ToString(entityCus["templatemessage"]); }
            set { entityCus["templatemessage"] = value; }
        }
        /// <summary>
        /// modifytime
        /// </summary>
        public DateTime ModifyTime
        {
            // Written as the given DateTime and read back through DataConvert.ToDateTime.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        public Sys_SmsDefualtTemplate Clone()
        {
            Sys_SmsDefualtTemplate result = new Sys_SmsDefualtTemplate();
            // The fresh instance's bag is swapped for a copy of this one, so changes to the clone
            // go to a separate EntityCustom object.
            result.entityCus = this.entityCus.Clone();
            return result;
        }

        public static string ConnectValuesWithChar(IList<Sys_SmsDefualtTemplate> list,
            string fieldName, char connectChar,
            WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null, not an empty string.
            if (list == null || list.Count <= 0) return null;
            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // fieldName must be one of the lowercase column keys, such as shopid, not a
                // property name like ShopId.
                entityCusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(
                entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sys_SmsDefualtTemplate> list,
            string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as the full overload, with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Sys_SmsDefualtTemplate> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_SmsDefualtTemplate> result = new List<Sys_SmsDefualtTemplate>();
            Sys_SmsDefualtTemplate obj = null;
            // dt must not be null; zero rows gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new instance for each row keeps the list entries independent.
                obj = new Sys_SmsDefualtTemplate();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each column is stored under its own name, so a column such as
                    // templateproductid fills TemplateProductId only if the names match exactly.
                    obj.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                result.Add(obj);
            }
            return result;
        }
    }
}
