// Renrafen.Tool.ComModule.DbEntity.Sp_item: entity of table sp_item of a tool's item database, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 商品（工具数据库中待发布/已下载的商品）
    /// </summary>
    public partial class Sp_item : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_item()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_item");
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
        /// 属性:Onlinekey(获取/设置)
        /// </summary>
        public string Onlinekey
        {
            get { return DataConvert.ToString(entityCus["onlinekey"]); }
            set { entityCus["onlinekey"] = value; }
        }

        /// <summary>
        /// 属性:Photo(获取/设置)
        /// </summary>
        public string Photo
        {
            get { return DataConvert.ToString(entityCus["photo"]); }
            set { entityCus["photo"] = value; }
        }

        /// <summary>
        /// 属性:Showurl(获取/设置)
        /// </summary>
        public string Showurl
        {
            get { return DataConvert.ToString(entityCus["showurl"]); }
            set { entityCus["showurl"] = value; }
        }

        /// <summary>
        /// 属性:Sszgusername(获取/设置)
        /// </summary>
        public string Sszgusername
        {
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        /// <summary>
        /// 属性:Syssortid(获取/设置)
        /// </summary>
        public int Syssortid
        {
            get { return DataConvert.ToInt(entityCus["syssortid"]); }
            set { entityCus["syssortid"] = value; }
        }

        /// <summary>
        /// 属性:Syssortname(获取/设置)
        /// </summary>
        public string Syssortname
        {
            get { return DataConvert.ToString(entityCus["syssortname"]); }
            set { entityCus["syssortname"] = value; }
        }

        #endregion

        #region 静态方法
        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_item> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_item> list = new List<Sp_item>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_item temp_entity = new Sp_item();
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
