/*
 * Holds one record as typed properties over an EntityCustom created with the name
 * "sys_smsTemplate", with lowercase keys except "templateId". The codes and flags, namely id,
 * templatetype, templateskuid, isdefault, issys and state, come back through DataConvert.ToInt.
 * Text fields come back through ToString and modifytime through ToDateTime. Each setter writes
 * back under the matching key. Clone returns an instance holding entityCus.Clone(), and the static
 * helpers collect item stores for ValuesConnectUtil or build one instance per DataTable row.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.DbEntity
{
    public class Sys_SmsTemplate : BaseEntity
    {
        #region //实体类自定义部分

        #region //接口继承

        //定义此实体的EntityCustom字段
        private EntityCustom entityCus = null;
        //构造方法中初始化EntityCustom
        public Sys_SmsTemplate()
        {
            entityCus = new EntityCustom("sys_smsTemplate");
        }
        //重写基类的EntityCustom方法
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }
        #endregion
        #endregion

        #region //实体属性定义

        public int Id
        {
            get
            {
                return DataConvert.ToInt(entityCus["id"]);
            }
            set
            {
                entityCus["id"] = value;
            }
        }
        /// <summary>
        /// 模板产品
        /// </summary>
        public string TemplateProductId
        {
            // Read as a string rather than converted to int, matching
            // SMSSendLog.SendTemplateProudctId.
            get
            {
                return DataConvert.ToString(entityCus["templateproductid"]);
            }
            set
            {
                entityCus["templateproductid"] = value;
            }
        }
        /// <summary>
        /// An int code; TemplateTypeGetter maps 1 to 7 to display names and any other value to an
        /// empty string.
        /// </summary>
        public int TemplateType
        {
            get
            {
                return DataConvert.ToInt(entityCus["templatetype"]);
            }
            set
            {
                entityCus["templatetype"] = value;
            }
        }
        /// <summary>
        /// TemplateSkuId is an int while TemplateSkuName is a string; SMSSendLog keeps only a name,
        /// under "cTemp".
        /// </summary>
        public int TemplateSkuId
        {
            get
            {
                return DataConvert.ToInt(entityCus["templateskuid"]);
            }
            set
            {
                entityCus["templateskuid"] = value;
            }
        }
        public string TemplateSkuName
        {
            get
            {
                return DataConvert.ToString(entityCus["templateskuname"]);
            }
            set
            {
                entityCus["templateskuname"] = value;
            }
        }
        public string TemplateMessage
        {
            get
            {
                return DataConvert.ToString(entityCus["templatemessage"]);
            }
            set
            {
                entityCus["templatemessage"] = value;
            }
        }
        /// <summary>
        /// IsDefault and IsSys are ints, not bools, so any int set is stored as is.
        /// </summary>
        public int IsDefault
        {
            get
            {
                return DataConvert.ToInt(entityCus["isdefault"]);
            }
            set
            {
                entityCus["isdefault"] = value;
            }
        }
        public string TemplateSignature
        {
            get
            {
                return DataConvert.ToString(entityCus["templatesignature"]);
            }
            set
            {
                entityCus["templatesignature"] = value;
            }
        }
        public int IsSys
        {
            get
            {
                return DataConvert.ToInt(entityCus["issys"]);
            }
            set
            {
                entityCus["issys"] = value;
            }
        }
        public DateTime ModifyTime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["modifytime"]);
            }
            set
            {
                entityCus["modifytime"] = value;
            }
        }
        /// <summary>
        /// State is an int here, whereas SMSSendLog.SendState reads its "state" key as a string.
        /// </summary>
        public int State
        {
            get
            {
                return DataConvert.ToInt(entityCus["state"]);
            }
            set
            {
                entityCus["state"] = value;
            }
        }
        public string Remark
        {
            get
            {
                return DataConvert.ToString(entityCus["remark"]);
            }
            set
            {
                entityCus["remark"] = value;
            }
        }
        /// <summary>
        /// Unlike Id, this is a string under the camel-case key "templateId", separate from the int
        /// key "id".
        /// </summary>
        public string TemplateId
        {
            get
            {
                return DataConvert.ToString(entityCus["templateId"]);
            }
            set
            {
                entityCus["templateId"] = value;
            }
        }
        #endregion

        #region //实体类基本方法

        public Sys_SmsTemplate Clone()
        {
            Sys_SmsTemplate obj = new Sys_SmsTemplate();
            // The constructor's store is discarded in favour of a clone of this one.
            obj.entityCus = this.entityCus.Clone();
            return obj;
        }

        #endregion
        #region //实体类额外处理方法

        public static string ConnectValuesWithChar(IList<Sys_SmsTemplate> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than a joined string.
            if (list != null && list.Count > 0)
            {
                IList<EntityCustom> list1 = new List<EntityCustom>();
                for (int i = 0; i < list.Count; i++)
                {
                    list1.Add(list[i].EntityCustom);
                }
                return ValuesConnectUtil.ConnectValuesWithChar(list1, fieldName, connectChar, wrapCharType, trim);
            }
            return null;
        }
        public static string ConnectValuesWithChar(IList<Sys_SmsTemplate> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Delegates with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        public static IList<Sys_SmsTemplate> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Sys_SmsTemplate> list = new List<Sys_SmsTemplate>();
            Sys_SmsTemplate model = null;
            // Rows become instances in table order; an empty table yields an empty list and a null
            // table throws.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                model = new Sys_SmsTemplate();
                foreach (System.Data.DataColumn column in dt.Columns)
                {
                    // Keys for columns absent from the table are never set in this loop.
                    model.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                list.Add(model);
            }
            return list;
        }

        #endregion
    }
}
