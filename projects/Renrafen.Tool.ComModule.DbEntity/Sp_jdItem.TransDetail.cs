// Renrafen.Tool.ComModule.DbEntity.Sp_jdItem (TransDetail half): the columns the TransDetail module reads and writes, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_jdItem
    {
        /// <summary>
        /// 属性:Adcontent(获取/设置)
        /// </summary>
        public string Adcontent
        {
            get { return DataConvert.ToString(entityCus["adcontent"]); }
            set { entityCus["adcontent"] = value; }
        }
        /// <summary>
        /// 属性:Costprice(获取/设置)
        /// </summary>
        public decimal Costprice
        {
            get { return DataConvert.ToDecimal(entityCus["costprice"]); }
            set { entityCus["costprice"] = value; }
        }
        /// <summary>
        /// 属性:Iscanvat(获取/设置)
        /// </summary>
        public bool Iscanvat
        {
            get { return DataConvert.ToBoolean(entityCus["iscanvat"]); }
            set { entityCus["iscanvat"] = value; }
        }
        /// <summary>
        /// 属性:Itemnum(获取/设置)
        /// </summary>
        public string Itemnum
        {
            get { return DataConvert.ToString(entityCus["itemnum"]); }
            set { entityCus["itemnum"] = value; }
        }
        /// <summary>
        /// 属性:Packlisting(获取/设置)
        /// </summary>
        public string Packlisting
        {
            get { return DataConvert.ToString(entityCus["packlisting"]); }
            set { entityCus["packlisting"] = value; }
        }
        /// <summary>
        /// 属性:Pricerise(获取/设置)
        /// </summary>
        public decimal Pricerise
        {
            get { return DataConvert.ToDecimal(entityCus["pricerise"]); }
            set { entityCus["pricerise"] = value; }
        }
        /// <summary>
        /// 属性:Service(获取/设置)
        /// </summary>
        public string Service
        {
            get { return DataConvert.ToString(entityCus["service"]); }
            set { entityCus["service"] = value; }
        }
        /// <summary>
        /// 属性:Upccode(获取/设置)
        /// </summary>
        public string Upccode
        {
            get { return DataConvert.ToString(entityCus["upccode"]); }
            set { entityCus["upccode"] = value; }
        }
    }
}
