// Renrafen.Tool.ComModule.DbEntity.Sp_property: entity of table sp_property of an item tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 商品的类目属性值
    /// </summary>
    public partial class Sp_property : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_property()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_property");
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
        /// 属性:Propertyid(获取/设置)
        /// </summary>
        public int Propertyid
        {
            get { return DataConvert.ToInt(entityCus["propertyid"]); }
            set { entityCus["propertyid"] = value; }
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
        /// 属性:Value(获取/设置)
        /// </summary>
        public string Value
        {
            get { return DataConvert.ToString(entityCus["value"]); }
            set { entityCus["value"] = value; }
        }

        /// <summary>
        /// 属性:Issellpro(获取/设置)
        /// </summary>
        public int Issellpro
        {
            get { return DataConvert.ToInt(entityCus["issellpro"]); }
            set { entityCus["issellpro"] = value; }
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
        /// 属性:Sysid(获取/设置)
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// 属性:Propertykeys(获取/设置)
        /// </summary>
        public string Propertykeys
        {
            get { return DataConvert.ToString(entityCus["propertykeys"]); }
            set { entityCus["propertykeys"] = value; }
        }

        /// <summary>
        /// 属性:Aliasname(获取/设置)
        /// </summary>
        public string Aliasname
        {
            get { return DataConvert.ToString(entityCus["aliasname"]); }
            set { entityCus["aliasname"] = value; }
        }

        /// <summary>
        /// 属性:PicUrl(获取/设置)
        /// </summary>
        public string PicUrl
        {
            get { return DataConvert.ToString(entityCus["picurl"]); }
            set { entityCus["picurl"] = value; }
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
        /// 属性:SizeMapping(获取/设置)
        /// </summary>
        public string SizeMapping
        {
            get { return DataConvert.ToString(entityCus["sizemapping"]); }
            set { entityCus["sizemapping"] = value; }
        }
        #endregion

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_property> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_property> list = new List<Sp_property>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_property temp_entity = new Sp_property();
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
