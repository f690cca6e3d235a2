// Renrafen.ToolBox.DbEntity.Sys_sysSort: entity of table sys_sysSort, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 平台商品类目
    /// </summary>
    public class Sys_sysSort : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sys_sysSort()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_sysSort");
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
        /// 属性:Hassellinfo(获取/设置)
        /// </summary>
        public int Hassellinfo
        {
            get { return DataConvert.ToInt(entityCus["hassellinfo"]); }
            set { entityCus["hassellinfo"] = value; }
        }

        /// <summary>
        /// 属性:Isconfirm(获取/设置)
        /// </summary>
        public bool Isconfirm
        {
            get { return DataConvert.ToBoolean(entityCus["isconfirm"]); }
            set { entityCus["isconfirm"] = value; }
        }

        /// <summary>
        /// 属性:IsNewSellPro(获取/设置)
        /// </summary>
        public bool IsNewSellPro
        {
            get { return DataConvert.ToBoolean(entityCus["isnewsellpro"]); }
            set { entityCus["isnewsellpro"] = value; }
        }

        /// <summary>
        /// 属性:Keys(获取/设置)
        /// </summary>
        public string Keys
        {
            get { return DataConvert.ToString(entityCus["keys"]); }
            set { entityCus["keys"] = value; }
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
        /// 属性:Name(获取/设置)
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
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
        /// 属性:Parentkey(获取/设置)
        /// </summary>
        public string Parentkey
        {
            get { return DataConvert.ToString(entityCus["parentkey"]); }
            set { entityCus["parentkey"] = value; }
        }

        /// <summary>
        /// 属性:Path(获取/设置)
        /// </summary>
        public string Path
        {
            get { return DataConvert.ToString(entityCus["path"]); }
            set { entityCus["path"] = value; }
        }

        /// <summary>
        /// 属性:SizeGroupType(获取/设置)
        /// </summary>
        public string SizeGroupType
        {
            get { return DataConvert.ToString(entityCus["sizegrouptype"]); }
            set { entityCus["sizegrouptype"] = value; }
        }

        /// <summary>
        /// 属性:Sysid(获取/设置)
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_sysSort Clone()
        {
            return new Sys_sysSort() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_sysSort> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Sys_sysSort> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_sysSort> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysSort> list = new List<Sys_sysSort>();
            Sys_sysSort temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_sysSort();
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
