// Renrafen.Tool.ComModule.DbEntity.Sp_childTask: entity of table sp_childTask of a tool's item database, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 子任务
    /// </summary>
    public partial class Sp_childTask : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_childTask()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_childTask");
        }
        #endregion

        #region 重载:基类的抽象方法
        public override EntityCustom EntityCustom { get { return entityCus; } }
        #endregion

        #region 属性(字段)
        /// <summary>
        /// 属性:Fromfile(获取/设置)
        /// </summary>
        public string Fromfile
        {
            get { return DataConvert.ToString(entityCus["fromfile"]); }
            set { entityCus["fromfile"] = value; }
        }

        /// <summary>
        /// 属性:Frompicfolder(获取/设置)
        /// </summary>
        public string Frompicfolder
        {
            get { return DataConvert.ToString(entityCus["frompicfolder"]); }
            set { entityCus["frompicfolder"] = value; }
        }

        /// <summary>
        /// 属性:Fromsysid(获取/设置)
        /// </summary>
        public int Fromsysid
        {
            get { return DataConvert.ToInt(entityCus["fromsysid"]); }
            set { entityCus["fromsysid"] = value; }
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
        /// 属性:Id(获取/设置)
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性:Taskid(获取/设置)
        /// </summary>
        public int Taskid
        {
            get { return DataConvert.ToInt(entityCus["taskid"]); }
            set { entityCus["taskid"] = value; }
        }

        /// <summary>
        /// 属性:Toshopid(获取/设置)
        /// </summary>
        public int Toshopid
        {
            get { return DataConvert.ToInt(entityCus["toshopid"]); }
            set { entityCus["toshopid"] = value; }
        }

        /// <summary>
        /// 属性:Tosysid(获取/设置)
        /// </summary>
        public int Tosysid
        {
            get { return DataConvert.ToInt(entityCus["tosysid"]); }
            set { entityCus["tosysid"] = value; }
        }

        #endregion

        #region 静态方法
        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_childTask> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_childTask> list = new List<Sp_childTask>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_childTask temp_entity = new Sp_childTask();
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
