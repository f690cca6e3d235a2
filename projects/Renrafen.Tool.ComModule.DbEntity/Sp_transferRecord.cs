// Renrafen.Tool.ComModule.DbEntity.Sp_transferRecord: entity of table sp_transferRecord of a tool's item database, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 类目转换记录
    /// </summary>
    public partial class Sp_transferRecord : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_transferRecord()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_transferRecord");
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
        /// 属性:Sourceitemid(获取/设置)
        /// </summary>
        public int Sourceitemid
        {
            get { return DataConvert.ToInt(entityCus["sourceitemid"]); }
            set { entityCus["sourceitemid"] = value; }
        }

        /// <summary>
        /// 属性:Sourceitemname(获取/设置)
        /// </summary>
        public string Sourceitemname
        {
            get { return DataConvert.ToString(entityCus["sourceitemname"]); }
            set { entityCus["sourceitemname"] = value; }
        }

        /// <summary>
        /// 属性:Sourceitemshowurl(获取/设置)
        /// </summary>
        public string Sourceitemshowurl
        {
            get { return DataConvert.ToString(entityCus["sourceitemshowurl"]); }
            set { entityCus["sourceitemshowurl"] = value; }
        }

        /// <summary>
        /// 属性:Sourcesortid(获取/设置)
        /// </summary>
        public int Sourcesortid
        {
            get { return DataConvert.ToInt(entityCus["sourcesortid"]); }
            set { entityCus["sourcesortid"] = value; }
        }

        /// <summary>
        /// 属性:Sourcesortname(获取/设置)
        /// </summary>
        public string Sourcesortname
        {
            get { return DataConvert.ToString(entityCus["sourcesortname"]); }
            set { entityCus["sourcesortname"] = value; }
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
        /// 属性:Targetitemid(获取/设置)
        /// </summary>
        public int Targetitemid
        {
            get { return DataConvert.ToInt(entityCus["targetitemid"]); }
            set { entityCus["targetitemid"] = value; }
        }

        /// <summary>
        /// 属性:Targetshopid(获取/设置)
        /// </summary>
        public int Targetshopid
        {
            get { return DataConvert.ToInt(entityCus["targetshopid"]); }
            set { entityCus["targetshopid"] = value; }
        }

        /// <summary>
        /// 属性:Targetshopsortid(获取/设置)
        /// </summary>
        public int Targetshopsortid
        {
            get { return DataConvert.ToInt(entityCus["targetshopsortid"]); }
            set { entityCus["targetshopsortid"] = value; }
        }

        /// <summary>
        /// 属性:Targetshopsortname(获取/设置)
        /// </summary>
        public string Targetshopsortname
        {
            get { return DataConvert.ToString(entityCus["targetshopsortname"]); }
            set { entityCus["targetshopsortname"] = value; }
        }

        /// <summary>
        /// 属性:Targetsortid(获取/设置)
        /// </summary>
        public int Targetsortid
        {
            get { return DataConvert.ToInt(entityCus["targetsortid"]); }
            set { entityCus["targetsortid"] = value; }
        }

        /// <summary>
        /// 属性:Targetsortname(获取/设置)
        /// </summary>
        public string Targetsortname
        {
            get { return DataConvert.ToString(entityCus["targetsortname"]); }
            set { entityCus["targetsortname"] = value; }
        }

        /// <summary>
        /// 属性:Targetsysid(获取/设置)
        /// </summary>
        public int Targetsysid
        {
            get { return DataConvert.ToInt(entityCus["targetsysid"]); }
            set { entityCus["targetsysid"] = value; }
        }

        #endregion

        #region 静态方法
        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_transferRecord> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_transferRecord> list = new List<Sp_transferRecord>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_transferRecord temp_entity = new Sp_transferRecord();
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
