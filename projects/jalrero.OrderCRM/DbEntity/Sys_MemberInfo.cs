/*
 * Holds one record as typed properties over an EntityCustom created with the name
 * "sys_memberInfo". The keys mix spellings: camel case "memberId", capitalised "PayCount" and
 * "PayAccount", and lowercase "shopid" and "groupname". Each property uses its key exactly as
 * written. Getters convert through DataConvert to int, string, decimal or DateTime, and setters
 * store the value under the same key. Clone and the two static list helpers work as in the other
 * entities here: a cloned store, a list of stores for ValuesConnectUtil, and one instance per
 * DataTable row.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.DbEntity
{
    public class Sys_MemberInfo : BaseEntity
    {
        #region //实体类自定义部分

        #region //接口继承

        //定义此实体的EntityCustom字段
        private EntityCustom entityCus = null;
        //构造方法中初始化EntityCustom
        public Sys_MemberInfo()
        {
            entityCus = new EntityCustom("sys_memberInfo");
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

        /// <summary>
        /// The identifier key here is "memberId", not the "id" used by the other entities, so code
        /// that picks a field by name must use "memberId".
        /// </summary>
        public int MemberId
        {
            get
            {
                return DataConvert.ToInt(entityCus["memberId"]);
            }
            set
            {
                entityCus["memberId"] = value;
            }
        }
        public string MemberName
        {
            get
            {
                return DataConvert.ToString(entityCus["memberName"]);
            }
            set
            {
                entityCus["memberName"] = value;
            }
        }
        public string Mobile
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
        /// <summary>
        /// The keys "PayCount" and "PayAccount" begin with a capital letter, unlike
        /// Sys_MemberGrade's "payCount" and "payAccount".
        /// </summary>
        public int PayCount
        {
            get
            {
                return DataConvert.ToInt(entityCus["PayCount"]);
            }
            set
            {
                entityCus["PayCount"] = value;
            }
        }
        public decimal PayAccount
        {
            get
            {
                return DataConvert.ToDecimal(entityCus["PayAccount"]);
            }
            set
            {
                entityCus["PayAccount"] = value;
            }
        }
        public int MemberGrades
        {
            get
            {
                return DataConvert.ToInt(entityCus["memberGrades"]);
            }
            set
            {
                entityCus["memberGrades"] = value;
            }
        }
        public DateTime RecentlyTime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["recentlyTime"]);
            }
            set
            {
                entityCus["recentlyTime"] = value;
            }
        }
        public int ShopId
        {
            get
            {
                return DataConvert.ToInt(entityCus["shopid"]);
            }
            set
            {
                entityCus["shopid"] = value;
            }
        }
        /// <summary>
        /// An int flag, not a bool, so any int written is stored and read back through
        /// DataConvert.ToInt.
        /// </summary>
        public int IsBlacklist
        {
            get
            {
                return DataConvert.ToInt(entityCus["isBlacklist"]);
            }
            set
            {
                entityCus["isBlacklist"] = value;
            }
        }
        public string MemberNick
        {
            get
            {
                return DataConvert.ToString(entityCus["memberNick"]);
            }
            set
            {
                entityCus["memberNick"] = value;
            }
        }
        public string GroupName
        {
            get
            {
                return DataConvert.ToString(entityCus["groupname"]);
            }
            set
            {
                entityCus["groupname"] = value;
            }
        }
        /// <summary>
        /// Uses the same "modifyTime" key name that SMSSendLog.SendTime reads, but converts it to
        /// DateTime here.
        /// </summary>
        public DateTime ModifyTime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["modifyTime"]);
            }
            set
            {
                entityCus["modifyTime"] = value;
            }
        }
        /// <summary>
        /// Reads and writes the key "ismarksend", returned as a string by DataConvert.ToString.
        /// </summary>
        public string MarkSendTime
        {
            get
            {
                return DataConvert.ToString(entityCus["ismarksend"]);
            }
            set
            {
                entityCus["ismarksend"] = value;
            }
        }
       

        #endregion

        #region //实体类基本方法

        public Sys_MemberInfo Clone()
        {
            Sys_MemberInfo obj = new Sys_MemberInfo();
            // The copy's constructor-made store is replaced by a clone of this instance's store.
            obj.entityCus = this.entityCus.Clone();
            return obj;
        }

        #endregion
        #region //实体类额外处理方法

        public static string ConnectValuesWithChar(IList<Sys_MemberInfo> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null, and ValuesConnectUtil is not called.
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
        public static string ConnectValuesWithChar(IList<Sys_MemberInfo> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Delegates with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        public static IList<Sys_MemberInfo> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Sys_MemberInfo> list = new List<Sys_MemberInfo>();
            Sys_MemberInfo model = null;
            // Rows become instances in table order; zero rows give an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                model = new Sys_MemberInfo();
                foreach (System.Data.DataColumn column in dt.Columns)
                {
                    // Each column's name is passed unchanged as the key, so a column "paycount" is
                    // not renamed to "PayCount" here.
                    model.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                list.Add(model);
            }
            return list;
        }

        #endregion
    }
}
