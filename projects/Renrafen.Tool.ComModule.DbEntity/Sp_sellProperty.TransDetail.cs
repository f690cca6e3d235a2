// Renrafen.Tool.ComModule.DbEntity.Sp_sellProperty (TransDetail half): the columns the TransDetail module reads and writes, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_sellProperty
    {
        /// <summary>
        /// 属性:Neworold(获取/设置)
        /// </summary>
        public string Neworold
        {
            get { return DataConvert.ToString(entityCus["neworold"]); }
            set { entityCus["neworold"] = value; }
        }
        /// <summary>
        /// 属性:Productidtype(获取/设置)
        /// </summary>
        public string Productidtype
        {
            get { return DataConvert.ToString(entityCus["productidtype"]); }
            set { entityCus["productidtype"] = value; }
        }
        /// <summary>
        /// 属性:Saleprice(获取/设置)
        /// </summary>
        public decimal Saleprice
        {
            get { return DataConvert.ToDecimal(entityCus["saleprice"]); }
            set { entityCus["saleprice"] = value; }
        }
        /// <summary>
        /// 属性:Salepricebegindate(获取/设置)
        /// </summary>
        public DateTime Salepricebegindate
        {
            get { return DataConvert.ToDateTime(entityCus["salepricebegindate"]); }
            set { entityCus["salepricebegindate"] = value; }
        }
        /// <summary>
        /// 属性:Salepriceenddate(获取/设置)
        /// </summary>
        public DateTime Salepriceenddate
        {
            get { return DataConvert.ToDateTime(entityCus["salepriceenddate"]); }
            set { entityCus["salepriceenddate"] = value; }
        }
        /// <summary>
        /// 属性:Skuid(获取/设置)
        /// </summary>
        public string Skuid
        {
            get { return DataConvert.ToString(entityCus["skuid"]); }
            set { entityCus["skuid"] = value; }
        }
        /// <summary>
        /// 属性:Standardproductid(获取/设置)
        /// </summary>
        public string Standardproductid
        {
            get { return DataConvert.ToString(entityCus["standardproductid"]); }
            set { entityCus["standardproductid"] = value; }
        }
        /// <summary>
        /// 属性:State(获取/设置)
        /// </summary>
        public int State
        {
            get { return DataConvert.ToInt(entityCus["state"]); }
            set { entityCus["state"] = value; }
        }
    }
}
