// Renrafen.Tool.ComModule.DbEntity.Sp_defaultValue: entity of table sp_defaultValue of an item tool's database (a shop's default upload values: freight, shop category, location, sending address), written from its callers (the upload steps' default-value step; the copy and import tools' UpdateDbSql add its sendGoodsAddressId and weight columns).
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 网店的上传默认值
    /// </summary>
    public partial class Sp_defaultValue : BaseEntity
    {
        private EntityCustom entityCus = null;

        public Sp_defaultValue()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_defaultValue");
        }

        public override EntityCustom EntityCustom { get { return entityCus; } }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// 运费方式（1：买家承担，填平邮、快递、EMS运费；3：运费模板）
        /// </summary>
        public string Shipway
        {
            get { return DataConvert.ToString(entityCus["shipway"]); }
            set { entityCus["shipway"] = value; }
        }

        public decimal Shipslow
        {
            get { return DataConvert.ToDecimal(entityCus["shipslow"]); }
            set { entityCus["shipslow"] = value; }
        }

        public decimal Shipfast
        {
            get { return DataConvert.ToDecimal(entityCus["shipfast"]); }
            set { entityCus["shipfast"] = value; }
        }

        public decimal Shipems
        {
            get { return DataConvert.ToDecimal(entityCus["shipems"]); }
            set { entityCus["shipems"] = value; }
        }

        public int Shiptplid
        {
            get { return DataConvert.ToInt(entityCus["shiptplid"]); }
            set { entityCus["shiptplid"] = value; }
        }

        /// <summary>
        /// 店铺分类方式（ShopSortType）
        /// </summary>
        public int Shopsorttype
        {
            get { return DataConvert.ToInt(entityCus["shopsorttype"]); }
            set { entityCus["shopsorttype"] = value; }
        }

        public int Shopsortid
        {
            get { return DataConvert.ToInt(entityCus["shopsortid"]); }
            set { entityCus["shopsortid"] = value; }
        }

        public string Province
        {
            get { return DataConvert.ToString(entityCus["province"]); }
            set { entityCus["province"] = value; }
        }

        public string City
        {
            get { return DataConvert.ToString(entityCus["city"]); }
            set { entityCus["city"] = value; }
        }

        public int SendGoodsAddressId
        {
            get { return DataConvert.ToInt(entityCus["sendgoodsaddressid"]); }
            set { entityCus["sendgoodsaddressid"] = value; }
        }

        public decimal Weight
        {
            get { return DataConvert.ToDecimal(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
    }
}
