/*
 * Holds one record as typed properties over a single EntityCustom store created with the name
 * "sys_SmsSendLog". Each getter reads one key from that store and converts it through DataConvert,
 * and each setter writes the value back under the same key, so the store is the object's only
 * state. Clone gives a second instance carrying entityCus.Clone(). The static helpers work on
 * lists: one collects each item's EntityCustom and hands them to ValuesConnectUtil, and the other
 * builds one instance per DataTable row by passing every column to SetValue.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.DbEntity
{
    public class SMSSendLog : BaseEntity
    {
        #region //实体类自定义部分

        #region //接口继承

        //定义此实体的EntityCustom字段
        private EntityCustom entityCus = null;
        //构造方法中初始化EntityCustom
        public SMSSendLog()
        {
            // Each instance gets its own store here; Clone builds its copy through this
            // constructor and then swaps that store out.
            entityCus = new EntityCustom("sys_SmsSendLog");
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

        public int id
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
        /// Stored under the key "pTemp" rather than a name matching the property, and read back as
        /// a string; TemplateSkuName below does the same with "cTemp".
        /// </summary>
        public string TemplateType
        {
            get
            {
                return DataConvert.ToString(entityCus["pTemp"]);
            }
            set
            {
                entityCus["pTemp"] = value;
            }
        }
        public string TemplateSkuName
        {
            get
            {
                return DataConvert.ToString(entityCus["cTemp"]);
            }
            set
            {
                entityCus["cTemp"] = value;
            }
        }
        public string SendMobile
        {
            get
            {
                return DataConvert.ToString(entityCus["mobile"]);
            }
            set
            {
                entityCus["mobile"] = value;
            }
        }
        public string SendMessage
        {
            get
            {
                return DataConvert.ToString(entityCus["content"]);
            }
            set
            {
                entityCus["content"] = value;
            }
        }
        /// <summary>
        /// Kept as a string under "modifyTime", so the getter does no date parsing, unlike
        /// Sys_MemberInfo.ModifyTime, which reads the same key name as a DateTime.
        /// </summary>
        public string SendTime
        {
            get
            {
                return DataConvert.ToString(entityCus["modifyTime"]);
            }
            set
            {
                entityCus["modifyTime"] = value;
            }
        }
        public string SendState
        {
            get
            {
                return DataConvert.ToString(entityCus["state"]);
            }
            set
            {
                entityCus["state"] = value;
            }
        }
        public string SendTemplateProudctId
        {
            get
            {
                return DataConvert.ToString(entityCus["productId"]);
            }
            set
            {
                entityCus["productId"] = value;
            }
        }
        public string errorMsg
        {
            get
            {
                return DataConvert.ToString(entityCus["errorMsg"]);
            }
            set
            {
                entityCus["errorMsg"] = value;
            }
        }
        public string BatchNo
        {
            get
            {
                return DataConvert.ToString(entityCus["batchNo"]);
            }
            set
            {
                entityCus["batchNo"] = value;
            }
        }

        public string UserName
        {
            get
            {
                return DataConvert.ToString(entityCus["userName"]);
            }
            set
            {
                entityCus["userName"] = value;
            }
        }
       


        #endregion
      
        #region //实体类基本方法

        public SMSSendLog Clone()
        {
            SMSSendLog obj = new SMSSendLog();
            // Replaces the copy's freshly built store with a clone of this one; the private field
            // is reachable because both objects are SMSSendLog.
            obj.entityCus = this.entityCus.Clone();
            return obj;
        }

        #endregion
        #region //实体类额外处理方法

        public static string ConnectValuesWithChar(IList<SMSSendLog> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null without calling ValuesConnectUtil, so callers must
            // handle null as well as a joined string.
            if (list != null && list.Count > 0)
            {
                IList<EntityCustom> list1 = new List<EntityCustom>();
                for (int i = 0; i < list.Count; i++)
                {
                    // Stores are gathered in list order, so ValuesConnectUtil receives them in the
                    // same order as the input list.
                    list1.Add(list[i].EntityCustom);
                }
                return ValuesConnectUtil.ConnectValuesWithChar(list1, fieldName, connectChar, wrapCharType, trim);
            }
            return null;
        }
        public static string ConnectValuesWithChar(IList<SMSSendLog> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as above, with ',' as the connecting character.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        public static IList<SMSSendLog> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<SMSSendLog> list = new List<SMSSendLog>();
            SMSSendLog model = null;
            // Zero rows give an empty list rather than null; a null table throws on dt.Rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                model = new SMSSendLog();
                foreach (System.Data.DataColumn column in dt.Columns)
                {
                    // The column's own name is the key handed to SetValue, so a column named
                    // "TemplateType" is stored under that name, which no property here reads.
                    model.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                list.Add(model);
            }
            return list;
        }

        #endregion
    }
}
