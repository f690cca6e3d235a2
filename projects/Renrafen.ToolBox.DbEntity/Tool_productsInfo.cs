// Renrafen.ToolBox.DbEntity.Tool_productsInfo: entity of table tool_productsInfo, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 工具（产品）信息
    /// </summary>
    public class Tool_productsInfo : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Tool_productsInfo()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("tool_productsInfo");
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
        /// 属性:Code(获取/设置)
        /// </summary>
        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
        }

        /// <summary>
        /// 属性:Name(获取/设置)
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// 属性:Pic(获取/设置)
        /// </summary>
        public string Pic
        {
            get { return DataConvert.ToString(entityCus["pic"]); }
            set { entityCus["pic"] = value; }
        }

        /// <summary>
        /// 属性:Types(获取/设置)
        /// </summary>
        public int Types
        {
            get { return DataConvert.ToInt(entityCus["types"]); }
            set { entityCus["types"] = value; }
        }

        /// <summary>
        /// 属性:Usecount(获取/设置)
        /// </summary>
        public int Usecount
        {
            get { return DataConvert.ToInt(entityCus["usecount"]); }
            set { entityCus["usecount"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Tool_productsInfo Clone()
        {
            return new Tool_productsInfo() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Tool_productsInfo> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Tool_productsInfo> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Tool_productsInfo> TransDataTableToEntityList(DataTable dt)
        {
            IList<Tool_productsInfo> list = new List<Tool_productsInfo>();
            Tool_productsInfo temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Tool_productsInfo();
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
