// Renrafen.Tool.ComModule.DbEntity.Sp_waitDownloadItem: entity of table sp_waitDownloadItem of a tool's item database, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 待下载商品
    /// </summary>
    public partial class Sp_waitDownloadItem : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_waitDownloadItem()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_waitDownloadItem");
        }
        #endregion

        #region 重载:基类的抽象方法
        public override EntityCustom EntityCustom { get { return entityCus; } }
        #endregion

        #region 属性(字段)
        /// <summary>
        /// 属性:Modifytime(获取/设置)
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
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
        /// 属性:Downloadfailmsg(获取/设置)
        /// </summary>
        public string Downloadfailmsg
        {
            get { return DataConvert.ToString(entityCus["downloadfailmsg"]); }
            set { entityCus["downloadfailmsg"] = value; }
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
        /// 属性:Id(获取/设置)
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性:Downloadstate(获取/设置)
        /// </summary>
        public int Downloadstate
        {
            get { return DataConvert.ToInt(entityCus["downloadstate"]); }
            set { entityCus["downloadstate"] = value; }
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
        /// 属性:Shopid(获取/设置)
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        #endregion

        #region 静态方法
        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_waitDownloadItem> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_waitDownloadItem> list = new List<Sp_waitDownloadItem>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_waitDownloadItem temp_entity = new Sp_waitDownloadItem();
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
