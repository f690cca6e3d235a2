// Renrafen.Tool.ComModule.DbEntity.Sp_sellProperty: entity of table sp_sellProperty of an item tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 商品的销售属性组合（SKU）
    /// </summary>
    public partial class Sp_sellProperty : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_sellProperty()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_sellProperty");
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
        /// 属性:Sellproinfos(获取/设置)
        /// </summary>
        public string Sellproinfos
        {
            get { return DataConvert.ToString(entityCus["sellproinfos"]); }
            set { entityCus["sellproinfos"] = value; }
        }

        /// <summary>
        /// 属性:Price(获取/设置)
        /// </summary>
        public decimal Price
        {
            get { return DataConvert.ToDecimal(entityCus["price"]); }
            set { entityCus["price"] = value; }
        }

        /// <summary>
        /// 属性:Nums(获取/设置)
        /// </summary>
        public int Nums
        {
            get { return DataConvert.ToInt(entityCus["nums"]); }
            set { entityCus["nums"] = value; }
        }

        /// <summary>
        /// 属性:Barcode(获取/设置)
        /// </summary>
        public string Barcode
        {
            get { return DataConvert.ToString(entityCus["barcode"]); }
            set { entityCus["barcode"] = value; }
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
        /// 属性:Code(获取/设置)
        /// </summary>
        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
        }

        /// <summary>
        /// 属性:Remark(获取/设置)
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// 属性:Saleattr(获取/设置)
        /// </summary>
        public string Saleattr
        {
            get { return DataConvert.ToString(entityCus["saleattr"]); }
            set { entityCus["saleattr"] = value; }
        }

        /// <summary>
        /// 属性:Modifytime(获取/设置)
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #endregion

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
        /// 属性:Aliasname(获取/设置)
        /// </summary>
        public string Aliasname
        {
            get { return DataConvert.ToString(entityCus["aliasname"]); }
            set { entityCus["aliasname"] = value; }
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_sellProperty> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_sellProperty> list = new List<Sp_sellProperty>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_sellProperty temp_entity = new Sp_sellProperty();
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
