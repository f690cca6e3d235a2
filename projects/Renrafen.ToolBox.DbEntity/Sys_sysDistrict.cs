// Renrafen.ToolBox.DbEntity.Sys_sysDistrict: entity of table sys_sysDistrict, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 平台地区
    /// </summary>
    public class Sys_sysDistrict : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sys_sysDistrict()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_sysDistrict");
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
        /// 属性:Del(获取/设置)
        /// </summary>
        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// 属性:District(获取/设置)
        /// </summary>
        public string District
        {
            get { return DataConvert.ToString(entityCus["district"]); }
            set { entityCus["district"] = value; }
        }

        /// <summary>
        /// 属性:Districtcode(获取/设置)
        /// </summary>
        public string Districtcode
        {
            get { return DataConvert.ToString(entityCus["districtcode"]); }
            set { entityCus["districtcode"] = value; }
        }

        /// <summary>
        /// 属性:Levels(获取/设置)
        /// </summary>
        public int Levels
        {
            get { return DataConvert.ToInt(entityCus["levels"]); }
            set { entityCus["levels"] = value; }
        }

        /// <summary>
        /// 属性:Modifytime(获取/设置)
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// 属性:Orders(获取/设置)
        /// </summary>
        public int Orders
        {
            get { return DataConvert.ToInt(entityCus["orders"]); }
            set { entityCus["orders"] = value; }
        }

        /// <summary>
        /// 属性:Parent(获取/设置)
        /// </summary>
        public string Parent
        {
            get { return DataConvert.ToString(entityCus["parent"]); }
            set { entityCus["parent"] = value; }
        }

        /// <summary>
        /// 属性:Parentid(获取/设置)
        /// </summary>
        public int Parentid
        {
            get { return DataConvert.ToInt(entityCus["parentid"]); }
            set { entityCus["parentid"] = value; }
        }

        /// <summary>
        /// 属性:Sysid(获取/设置)
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// 属性:Ver(获取/设置)
        /// </summary>
        public int Ver
        {
            get { return DataConvert.ToInt(entityCus["ver"]); }
            set { entityCus["ver"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_sysDistrict Clone()
        {
            return new Sys_sysDistrict() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_sysDistrict> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Sys_sysDistrict> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_sysDistrict> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysDistrict> list = new List<Sys_sysDistrict>();
            Sys_sysDistrict temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_sysDistrict();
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
