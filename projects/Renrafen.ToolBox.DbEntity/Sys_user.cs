// Renrafen.ToolBox.DbEntity.Sys_user: entity of table sys_user, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 登录用户
    /// </summary>
    public class Sys_user : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sys_user()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_user");
        }
        #endregion

        #region 重载:基类的抽象方法
        public override EntityCustom EntityCustom { get { return entityCus; } }
        #endregion

        #region 属性(字段)
        /// <summary>
        /// 属性:Id(获取/设置)
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性:AutoLogin(获取/设置)
        /// </summary>
        public bool AutoLogin
        {
            get { return DataConvert.ToBoolean(entityCus["autologin"]); }
            set { entityCus["autologin"] = value; }
        }

        /// <summary>
        /// 属性:Latestlogintime(获取/设置)
        /// </summary>
        public DateTime Latestlogintime
        {
            get { return DataConvert.ToDateTime(entityCus["latestlogintime"]); }
            set { entityCus["latestlogintime"] = value; }
        }

        /// <summary>
        /// 属性:Password(获取/设置)
        /// </summary>
        public string Password
        {
            get { return DataConvert.ToString(entityCus["password"]); }
            set { entityCus["password"] = value; }
        }

        /// <summary>
        /// 属性:Rememberpwd(获取/设置)
        /// </summary>
        public bool Rememberpwd
        {
            get { return DataConvert.ToBoolean(entityCus["rememberpwd"]); }
            set { entityCus["rememberpwd"] = value; }
        }

        /// <summary>
        /// 属性:Username(获取/设置)
        /// </summary>
        public string Username
        {
            get { return DataConvert.ToString(entityCus["username"]); }
            set { entityCus["username"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_user Clone()
        {
            return new Sys_user() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_user> list, string fieldName, char connectChar,
                                                 WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0) { return null; }

            IList<EntityCustom> list_ec = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                list_ec.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(list_ec, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Sys_user> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_user> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_user> list = new List<Sys_user>();
            Sys_user temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_user();
                foreach (DataColumn temp_column in dt.Columns)
                {
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, dt.Rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }
        #endregion

    }
}
