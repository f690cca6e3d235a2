// Renrafen.Tool.ComModule.DbEntity.Sp_customPropertyValue: entity of table sp_customPropertyValue of an item tool's database, written from its callers.
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 商品自定义属性的值
    /// </summary>
    public partial class Sp_customPropertyValue : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_customPropertyValue()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_customPropertyValue");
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
        /// 属性:Itemid(获取/设置)
        /// </summary>
        public int Itemid
        {
            get { return DataConvert.ToInt(entityCus["itemid"]); }
            set { entityCus["itemid"] = value; }
        }

        /// <summary>
        /// 属性:Custompropertyid(获取/设置)
        /// </summary>
        public int Custompropertyid
        {
            get { return DataConvert.ToInt(entityCus["custompropertyid"]); }
            set { entityCus["custompropertyid"] = value; }
        }

        /// <summary>
        /// 属性:Custompropertyname(获取/设置)
        /// </summary>
        public string Custompropertyname
        {
            get { return DataConvert.ToString(entityCus["custompropertyname"]); }
            set { entityCus["custompropertyname"] = value; }
        }

        /// <summary>
        /// 属性:Custompropertyvalue(获取/设置)
        /// </summary>
        public string Custompropertyvalue
        {
            get { return DataConvert.ToString(entityCus["custompropertyvalue"]); }
            set { entityCus["custompropertyvalue"] = value; }
        }

        /// <summary>
        /// 属性:PicFile(获取/设置)
        /// </summary>
        public string PicFile
        {
            get { return DataConvert.ToString(entityCus["picfile"]); }
            set { entityCus["picfile"] = value; }
        }
        #endregion

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_customPropertyValue> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_customPropertyValue> list = new List<Sp_customPropertyValue>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_customPropertyValue temp_entity = new Sp_customPropertyValue();
                foreach (DataColumn temp_column in dt.Columns)
                {
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, dt.Rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }
    }
}
