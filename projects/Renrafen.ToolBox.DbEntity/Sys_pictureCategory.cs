// Renrafen.ToolBox.DbEntity.Sys_pictureCategory: entity of table sys_pictureCategory, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 网店图片空间分类
    /// </summary>
    public class Sys_pictureCategory : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sys_pictureCategory()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_pictureCategory");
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
        /// 属性:Categoryid(获取/设置)
        /// </summary>
        public string Categoryid
        {
            get { return DataConvert.ToString(entityCus["categoryid"]); }
            set { entityCus["categoryid"] = value; }
        }

        /// <summary>
        /// 属性:Categoryname(获取/设置)
        /// </summary>
        public string Categoryname
        {
            get { return DataConvert.ToString(entityCus["categoryname"]); }
            set { entityCus["categoryname"] = value; }
        }

        /// <summary>
        /// 属性:Categoryparentid(获取/设置)
        /// </summary>
        public string Categoryparentid
        {
            get { return DataConvert.ToString(entityCus["categoryparentid"]); }
            set { entityCus["categoryparentid"] = value; }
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
        /// 属性:Photospacetype(获取/设置)
        /// </summary>
        public int Photospacetype
        {
            get { return DataConvert.ToInt(entityCus["photospacetype"]); }
            set { entityCus["photospacetype"] = value; }
        }

        /// <summary>
        /// 属性:Shopid(获取/设置)
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_pictureCategory Clone()
        {
            return new Sys_pictureCategory() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_pictureCategory> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Sys_pictureCategory> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_pictureCategory> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_pictureCategory> list = new List<Sys_pictureCategory>();
            Sys_pictureCategory temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_pictureCategory();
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
