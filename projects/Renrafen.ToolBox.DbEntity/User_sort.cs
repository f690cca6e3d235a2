// Renrafen.ToolBox.DbEntity.User_sort: entity of table user_sort, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 网店授权类目
    /// </summary>
    public class User_sort : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public User_sort()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("user_sort");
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
        /// 属性:ParentId(获取/设置)
        /// </summary>
        public int ParentId
        {
            get { return DataConvert.ToInt(entityCus["parentid"]); }
            set { entityCus["parentid"] = value; }
        }

        /// <summary>
        /// 属性:ShopId(获取/设置)
        /// </summary>
        public int ShopId
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// 属性:SortId(获取/设置)
        /// </summary>
        public int SortId
        {
            get { return DataConvert.ToInt(entityCus["sortid"]); }
            set { entityCus["sortid"] = value; }
        }

        /// <summary>
        /// 属性:SortKey(获取/设置)
        /// </summary>
        public string SortKey
        {
            get { return DataConvert.ToString(entityCus["sortkey"]); }
            set { entityCus["sortkey"] = value; }
        }

        /// <summary>
        /// 属性:SortName(获取/设置)
        /// </summary>
        public string SortName
        {
            get { return DataConvert.ToString(entityCus["sortname"]); }
            set { entityCus["sortname"] = value; }
        }

        /// <summary>
        /// 属性:SortPath(获取/设置)
        /// </summary>
        public string SortPath
        {
            get { return DataConvert.ToString(entityCus["sortpath"]); }
            set { entityCus["sortpath"] = value; }
        }

        /// <summary>
        /// 属性:SysId(获取/设置)
        /// </summary>
        public int SysId
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new User_sort Clone()
        {
            return new User_sort() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<User_sort> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<User_sort> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<User_sort> TransDataTableToEntityList(DataTable dt)
        {
            IList<User_sort> list = new List<User_sort>();
            User_sort temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new User_sort();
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
