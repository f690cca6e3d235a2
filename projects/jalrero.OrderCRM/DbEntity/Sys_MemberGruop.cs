/*
 * Holds one record as typed properties over an EntityCustom created with the name
 * "sys_membergroup", using all-lowercase keys such as "groupname" and "recentlystarttime". Getters
 * pass stored values through DataConvert.ToInt, ToString or ToDateTime, and setters write the
 * value back under the same key. Clone returns an instance carrying entityCus.Clone(). The static
 * helpers turn a list into stores for ValuesConnectUtil, or a DataTable into one instance per row.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.DbEntity
{
    public class Sys_MemberGruop : BaseEntity
    {
        #region //实体类自定义部分

        #region //接口继承

        //定义此实体的EntityCustom字段
        private EntityCustom entityCus = null;
        //构造方法中初始化EntityCustom
        public Sys_MemberGruop()
        {
            entityCus = new EntityCustom("sys_membergroup");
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
        public int GroupType
        {
            get
            {
                return DataConvert.ToInt(entityCus["grouptype"]);
            }
            set
            {
                entityCus["grouptype"] = value;
            }
        }
        /// <summary>
        /// TradeCount and TradeAccount are read as strings, whereas Sys_MemberGrade converts
        /// payCount and payAccount to int and decimal, so a caller comparing the two must convert
        /// first.
        /// </summary>
        public string TradeCount
        {
            get
            {
                return DataConvert.ToString(entityCus["tradecount"]);
            }
            set
            {
                entityCus["tradecount"] = value;
            }
        }
        public string TradeAccount
        {
            get
            {
                return DataConvert.ToString(entityCus["tradeaccount"]);
            }
            set
            {
                entityCus["tradeaccount"] = value;
            }
        }
        /// <summary>
        /// RecentlyStartTime and RecentlyEndTime are separate keys, and nothing here checks that
        /// the start comes before the end.
        /// </summary>
        public DateTime RecentlyStartTime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["recentlystarttime"]);
            }
            set
            {
                entityCus["recentlystarttime"] = value;
            }
        }
        public DateTime RecentlyEndTime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["recentlyendtime"]);
            }
            set
            {
                entityCus["recentlyendtime"] = value;
            }
        }
        public int MemberGrade
        {
            get
            {
                return DataConvert.ToInt(entityCus["membergrade"]);
            }
            set
            {
                entityCus["membergrade"] = value;
            }
        }
        public DateTime AddTime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["addtime"]);
            }
            set
            {
                entityCus["addtime"] = value;
            }
        }
        #endregion

        #region //实体类基本方法

        public Sys_MemberGruop Clone()
        {
            Sys_MemberGruop obj = new Sys_MemberGruop();
            // The constructor's store is thrown away, and the copy keeps only the cloned one.
            obj.entityCus = this.entityCus.Clone();
            return obj;
        }

        #endregion
        #region //实体类额外处理方法

        public static string ConnectValuesWithChar(IList<Sys_MemberGruop> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null instead of calling ValuesConnectUtil.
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
        public static string ConnectValuesWithChar(IList<Sys_MemberGruop> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Delegates with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        public static IList<Sys_MemberGruop> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Sys_MemberGruop> list = new List<Sys_MemberGruop>();
            Sys_MemberGruop model = null;
            // dt must not be null; an empty table yields an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                model = new Sys_MemberGruop();
                foreach (System.Data.DataColumn column in dt.Columns)
                {
                    // Values go in as the DataRow holds them, DBNull included; no conversion
                    // happens in this loop, and the typed getters apply DataConvert only when
                    // read.
                    model.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                list.Add(model);
            }
            return list;
        }

        #endregion
    }
}
