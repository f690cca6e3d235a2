// Renrafen.Tool.ComModule.DbEntity.Sp_ixvonexItem: entity of table sp_ixvonexItem of an item tool's database, written from its callers.
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 阿里巴巴商品的专有信息
    /// </summary>
    public partial class Sp_ixvonexItem : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_ixvonexItem()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_ixvonexItem");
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
        /// 属性:Skuarray(获取/设置)
        /// </summary>
        public string Skuarray
        {
            get { return DataConvert.ToString(entityCus["skuarray"]); }
            set { entityCus["skuarray"] = value; }
        }
        #endregion

        /// <summary>
        /// 属性:Offerid(获取/设置)
        /// </summary>
        public long Offerid
        {
            get { return DataConvert.ToLong(entityCus["offerid"]); }
            set { entityCus["offerid"] = value; }
        }

        /// <summary>
        /// 属性:Selltype(获取/设置)
        /// </summary>
        public string Selltype
        {
            get { return DataConvert.ToString(entityCus["selltype"]); }
            set { entityCus["selltype"] = value; }
        }

        /// <summary>
        /// 属性:Isoffersupportonlinetrade(获取/设置)
        /// </summary>
        public bool Isoffersupportonlinetrade
        {
            get { return DataConvert.ToBoolean(entityCus["isoffersupportonlinetrade"]); }
            set { entityCus["isoffersupportonlinetrade"] = value; }
        }

        /// <summary>
        /// 属性:Tradingtype(获取/设置)
        /// </summary>
        public string Tradingtype
        {
            get { return DataConvert.ToString(entityCus["tradingtype"]); }
            set { entityCus["tradingtype"] = value; }
        }

        /// <summary>
        /// 属性:Issupportmix(获取/设置)
        /// </summary>
        public bool Issupportmix
        {
            get { return DataConvert.ToBoolean(entityCus["issupportmix"]); }
            set { entityCus["issupportmix"] = value; }
        }

        /// <summary>
        /// 属性:Unit(获取/设置)
        /// </summary>
        public string Unit
        {
            get { return DataConvert.ToString(entityCus["unit"]); }
            set { entityCus["unit"] = value; }
        }

        /// <summary>
        /// 属性:Priceranges(获取/设置)
        /// </summary>
        public string Priceranges
        {
            get { return DataConvert.ToString(entityCus["priceranges"]); }
            set { entityCus["priceranges"] = value; }
        }

        /// <summary>
        /// 属性:Sendgoodsid(获取/设置)
        /// </summary>
        public int Sendgoodsid
        {
            get { return DataConvert.ToInt(entityCus["sendgoodsid"]); }
            set { entityCus["sendgoodsid"] = value; }
        }

        /// <summary>
        /// 属性:Productunitweight(获取/设置)
        /// </summary>
        public long Productunitweight
        {
            get { return DataConvert.ToLong(entityCus["productunitweight"]); }
            set { entityCus["productunitweight"] = value; }
        }

        /// <summary>
        /// 属性:Freighttype(获取/设置)
        /// </summary>
        public string Freighttype
        {
            get { return DataConvert.ToString(entityCus["freighttype"]); }
            set { entityCus["freighttype"] = value; }
        }

        /// <summary>
        /// 属性:Isskuoffer(获取/设置)
        /// </summary>
        public bool Isskuoffer
        {
            get { return DataConvert.ToBoolean(entityCus["isskuoffer"]); }
            set { entityCus["isskuoffer"] = value; }
        }

        /// <summary>
        /// 属性:Isskutradesupported(获取/设置)
        /// </summary>
        public bool Isskutradesupported
        {
            get { return DataConvert.ToBoolean(entityCus["isskutradesupported"]); }
            set { entityCus["isskutradesupported"] = value; }
        }

        /// <summary>
        /// 属性:Isprocessingoffer(获取/设置)
        /// </summary>
        public bool Isprocessingoffer
        {
            get { return DataConvert.ToBoolean(entityCus["isprocessingoffer"]); }
            set { entityCus["isprocessingoffer"] = value; }
        }

        /// <summary>
        /// 属性:Ispicauthoffer(获取/设置)
        /// </summary>
        public bool Ispicauthoffer
        {
            get { return DataConvert.ToBoolean(entityCus["ispicauthoffer"]); }
            set { entityCus["ispicauthoffer"] = value; }
        }

        /// <summary>
        /// 属性:Ispriceauthoffer(获取/设置)
        /// </summary>
        public bool Ispriceauthoffer
        {
            get { return DataConvert.ToBoolean(entityCus["ispriceauthoffer"]); }
            set { entityCus["ispriceauthoffer"] = value; }
        }

        /// <summary>
        /// 属性:Imagelist(获取/设置)
        /// </summary>
        public string Imagelist
        {
            get { return DataConvert.ToString(entityCus["imagelist"]); }
            set { entityCus["imagelist"] = value; }
        }

        /// <summary>
        /// 属性:Productfeaturelist(获取/设置)
        /// </summary>
        public string Productfeaturelist
        {
            get { return DataConvert.ToString(entityCus["productfeaturelist"]); }
            set { entityCus["productfeaturelist"] = value; }
        }

        /// <summary>
        /// 属性:Createtime(获取/设置)
        /// </summary>
        public DateTime Createtime
        {
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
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
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_ixvonexItem> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_ixvonexItem> list = new List<Sp_ixvonexItem>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_ixvonexItem temp_entity = new Sp_ixvonexItem();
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
