// Renrafen.Tool.ComModule.DbEntity.Shop_item: entity of table shop_item of a tool's database (the shop's items as last refreshed), written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 网店商品（刷新商品列表时从网店下载，del=1表示已删除）
    /// </summary>
    public partial class Shop_item : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Shop_item()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("shop_item");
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
        /// 属性:Onlinekey(获取/设置)
        /// </summary>
        public string Onlinekey
        {
            get { return DataConvert.ToString(entityCus["onlinekey"]); }
            set { entityCus["onlinekey"] = value; }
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
        /// 属性:Code(获取/设置)
        /// </summary>
        public string Code
        {
            get { return DataConvert.ToString(entityCus["code"]); }
            set { entityCus["code"] = value; }
        }

        /// <summary>
        /// 属性:State(获取/设置)
        /// </summary>
        public int State
        {
            get { return DataConvert.ToInt(entityCus["state"]); }
            set { entityCus["state"] = value; }
        }

        /// <summary>
        /// 属性:Onsell(获取/设置)
        /// </summary>
        public string Onsell
        {
            get { return DataConvert.ToString(entityCus["onsell"]); }
            set { entityCus["onsell"] = value; }
        }

        /// <summary>
        /// 属性:Onselldate(获取/设置)
        /// </summary>
        public DateTime Onselldate
        {
            get { return DataConvert.ToDateTime(entityCus["onselldate"]); }
            set { entityCus["onselldate"] = value; }
        }

        /// <summary>
        /// 属性:Onsellhour(获取/设置)
        /// </summary>
        public string Onsellhour
        {
            get { return DataConvert.ToString(entityCus["onsellhour"]); }
            set { entityCus["onsellhour"] = value; }
        }

        /// <summary>
        /// 属性:Onsellmin(获取/设置)
        /// </summary>
        public string Onsellmin
        {
            get { return DataConvert.ToString(entityCus["onsellmin"]); }
            set { entityCus["onsellmin"] = value; }
        }

        /// <summary>
        /// 属性:Listtime(获取/设置)
        /// </summary>
        public DateTime Listtime
        {
            get { return DataConvert.ToDateTime(entityCus["listtime"]); }
            set { entityCus["listtime"] = value; }
        }

        /// <summary>
        /// 属性:Delisttime(获取/设置)
        /// </summary>
        public DateTime Delisttime
        {
            get { return DataConvert.ToDateTime(entityCus["delisttime"]); }
            set { entityCus["delisttime"] = value; }
        }

        /// <summary>
        /// 属性:Validdate(获取/设置)
        /// </summary>
        public string Validdate
        {
            get { return DataConvert.ToString(entityCus["validdate"]); }
            set { entityCus["validdate"] = value; }
        }

        /// <summary>
        /// 属性:Shopsortids(获取/设置)
        /// </summary>
        public string Shopsortids
        {
            get { return DataConvert.ToString(entityCus["shopsortids"]); }
            set { entityCus["shopsortids"] = value; }
        }

        /// <summary>
        /// 属性:Shopsortnames(获取/设置)
        /// </summary>
        public string Shopsortnames
        {
            get { return DataConvert.ToString(entityCus["shopsortnames"]); }
            set { entityCus["shopsortnames"] = value; }
        }

        /// <summary>
        /// 属性:Syssortid(获取/设置)
        /// </summary>
        public int Syssortid
        {
            get { return DataConvert.ToInt(entityCus["syssortid"]); }
            set { entityCus["syssortid"] = value; }
        }

        /// <summary>
        /// 属性:Syssortkeys(获取/设置)
        /// </summary>
        public string Syssortkeys
        {
            get { return DataConvert.ToString(entityCus["syssortkeys"]); }
            set { entityCus["syssortkeys"] = value; }
        }

        /// <summary>
        /// 属性:Syssortname(获取/设置)
        /// </summary>
        public string Syssortname
        {
            get { return DataConvert.ToString(entityCus["syssortname"]); }
            set { entityCus["syssortname"] = value; }
        }

        /// <summary>
        /// 属性:Photo(获取/设置)
        /// </summary>
        public string Photo
        {
            get { return DataConvert.ToString(entityCus["photo"]); }
            set { entityCus["photo"] = value; }
        }

        /// <summary>
        /// 属性:Isrmd(获取/设置)
        /// </summary>
        public string Isrmd
        {
            get { return DataConvert.ToString(entityCus["isrmd"]); }
            set { entityCus["isrmd"] = value; }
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
        /// 属性:Price(获取/设置)
        /// </summary>
        public decimal? Price
        {
            get { return entityCus["price"] == null ? (decimal?)null : DataConvert.ToDecimal(entityCus["price"]); }
            set { entityCus["price"] = value; }
        }

        /// <summary>
        /// 属性:Showurl(获取/设置)
        /// </summary>
        public string Showurl
        {
            get { return DataConvert.ToString(entityCus["showurl"]); }
            set { entityCus["showurl"] = value; }
        }

        /// <summary>
        /// 属性:Shipway(获取/设置)
        /// </summary>
        public string Shipway
        {
            get { return DataConvert.ToString(entityCus["shipway"]); }
            set { entityCus["shipway"] = value; }
        }

        /// <summary>
        /// 属性:Shipwayname(获取/设置)
        /// </summary>
        public string Shipwayname
        {
            get { return DataConvert.ToString(entityCus["shipwayname"]); }
            set { entityCus["shipwayname"] = value; }
        }

        /// <summary>
        /// 属性:Useshiptpl(获取/设置)
        /// </summary>
        public string Useshiptpl
        {
            get { return DataConvert.ToString(entityCus["useshiptpl"]); }
            set { entityCus["useshiptpl"] = value; }
        }

        /// <summary>
        /// 属性:Shipslow(获取/设置)
        /// </summary>
        public decimal Shipslow
        {
            get { return DataConvert.ToDecimal(entityCus["shipslow"]); }
            set { entityCus["shipslow"] = value; }
        }

        /// <summary>
        /// 属性:Shipfast(获取/设置)
        /// </summary>
        public decimal Shipfast
        {
            get { return DataConvert.ToDecimal(entityCus["shipfast"]); }
            set { entityCus["shipfast"] = value; }
        }

        /// <summary>
        /// 属性:Shipems(获取/设置)
        /// </summary>
        public decimal Shipems
        {
            get { return DataConvert.ToDecimal(entityCus["shipems"]); }
            set { entityCus["shipems"] = value; }
        }

        /// <summary>
        /// 属性:Del(获取/设置)
        /// </summary>
        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// 属性:Modifydate(获取/设置)
        /// </summary>
        public DateTime? Modifydate
        {
            get { return entityCus["modifydate"] == null ? (DateTime?)null : DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
        }
        #endregion
    }
}
