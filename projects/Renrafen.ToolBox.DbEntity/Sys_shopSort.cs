// Renrafen.ToolBox.DbEntity.Sys_shopSort: entity of table sys_shopSort, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 网店店铺分类
    /// </summary>
    public class Sys_shopSort : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sys_shopSort()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_shopSort");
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
        /// 属性:Apikey(获取/设置)
        /// </summary>
        public string Apikey
        {
            get { return DataConvert.ToString(entityCus["apikey"]); }
            set { entityCus["apikey"] = value; }
        }

        /// <summary>
        /// 属性:Crtdate(获取/设置)
        /// </summary>
        public DateTime Crtdate
        {
            get { return DataConvert.ToDateTime(entityCus["crtdate"]); }
            set { entityCus["crtdate"] = value; }
        }

        /// <summary>
        /// 属性:Isdelete(获取/设置)
        /// </summary>
        public int Isdelete
        {
            get { return DataConvert.ToInt(entityCus["isdelete"]); }
            set { entityCus["isdelete"] = value; }
        }

        /// <summary>
        /// 属性:Isupload(获取/设置)
        /// </summary>
        public int Isupload
        {
            get { return DataConvert.ToInt(entityCus["isupload"]); }
            set { entityCus["isupload"] = value; }
        }

        /// <summary>
        /// 属性:Keyinshop(获取/设置)
        /// </summary>
        public string Keyinshop
        {
            get { return DataConvert.ToString(entityCus["keyinshop"]); }
            set { entityCus["keyinshop"] = value; }
        }

        /// <summary>
        /// 属性:Modifydate(获取/设置)
        /// </summary>
        public DateTime Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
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
        /// 属性:Path(获取/设置)
        /// </summary>
        public string Path
        {
            get { return DataConvert.ToString(entityCus["path"]); }
            set { entityCus["path"] = value; }
        }

        /// <summary>
        /// 属性:Shopid(获取/设置)
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// 属性:Sortlevels(获取/设置)
        /// </summary>
        public int Sortlevels
        {
            get { return DataConvert.ToInt(entityCus["sortlevels"]); }
            set { entityCus["sortlevels"] = value; }
        }

        /// <summary>
        /// 属性:Sortname(获取/设置)
        /// </summary>
        public string Sortname
        {
            get { return DataConvert.ToString(entityCus["sortname"]); }
            set { entityCus["sortname"] = value; }
        }

        /// <summary>
        /// 属性:Synchstate(获取/设置)
        /// </summary>
        public int Synchstate
        {
            get { return DataConvert.ToInt(entityCus["synchstate"]); }
            set { entityCus["synchstate"] = value; }
        }

        /// <summary>
        /// 属性:Uploadfailmsg(获取/设置)
        /// </summary>
        public string Uploadfailmsg
        {
            get { return DataConvert.ToString(entityCus["uploadfailmsg"]); }
            set { entityCus["uploadfailmsg"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_shopSort Clone()
        {
            return new Sys_shopSort() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_shopSort> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Sys_shopSort> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_shopSort> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_shopSort> list = new List<Sys_shopSort>();
            Sys_shopSort temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_shopSort();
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
