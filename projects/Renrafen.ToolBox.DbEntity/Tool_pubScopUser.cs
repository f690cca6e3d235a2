// Renrafen.ToolBox.DbEntity.Tool_pubScopUser: entity of table tool_pubScopUser, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 工具发布范围（允许的用户）
    /// </summary>
    public class Tool_pubScopUser : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Tool_pubScopUser()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("tool_pubScopUser");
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
        /// 属性:AllowUserName(获取/设置)
        /// </summary>
        public string AllowUserName
        {
            get { return DataConvert.ToString(entityCus["allowusername"]); }
            set { entityCus["allowusername"] = value; }
        }

        /// <summary>
        /// 属性:Toolcode(获取/设置)
        /// </summary>
        public string Toolcode
        {
            get { return DataConvert.ToString(entityCus["toolcode"]); }
            set { entityCus["toolcode"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Tool_pubScopUser Clone()
        {
            return new Tool_pubScopUser() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Tool_pubScopUser> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Tool_pubScopUser> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Tool_pubScopUser> TransDataTableToEntityList(DataTable dt)
        {
            IList<Tool_pubScopUser> list = new List<Tool_pubScopUser>();
            Tool_pubScopUser temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Tool_pubScopUser();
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
