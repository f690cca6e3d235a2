// Renrafen.Tool.ComModule.DbEntity.Sp_item: entity of table sp_item of an item tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 工具商品（下载或新建的宝贝，编辑、检测、上传都以它为准）
    /// </summary>
    public partial class Sp_item : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_item()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_item");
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
        /// 属性:Taskid(获取/设置)
        /// </summary>
        public int Taskid
        {
            get { return DataConvert.ToInt(entityCus["taskid"]); }
            set { entityCus["taskid"] = value; }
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
        /// 属性:State(获取/设置)
        /// </summary>
        public int State
        {
            get { return DataConvert.ToInt(entityCus["state"]); }
            set { entityCus["state"] = value; }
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
        /// 属性:Barcode(获取/设置)
        /// </summary>
        public string Barcode
        {
            get { return DataConvert.ToString(entityCus["barcode"]); }
            set { entityCus["barcode"] = value; }
        }

        /// <summary>
        /// 属性:SellPoint(获取/设置)
        /// </summary>
        public string SellPoint
        {
            get { return DataConvert.ToString(entityCus["sellpoint"]); }
            set { entityCus["sellpoint"] = value; }
        }

        /// <summary>
        /// 属性:Neworold(获取/设置)
        /// </summary>
        public string Neworold
        {
            get { return DataConvert.ToString(entityCus["neworold"]); }
            set { entityCus["neworold"] = value; }
        }

        /// <summary>
        /// 属性:Province(获取/设置)
        /// </summary>
        public string Province
        {
            get { return DataConvert.ToString(entityCus["province"]); }
            set { entityCus["province"] = value; }
        }

        /// <summary>
        /// 属性:City(获取/设置)
        /// </summary>
        public string City
        {
            get { return DataConvert.ToString(entityCus["city"]); }
            set { entityCus["city"] = value; }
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
        /// 属性:Price(获取/设置)
        /// </summary>
        public decimal Price
        {
            get { return DataConvert.ToDecimal(entityCus["price"]); }
            set { entityCus["price"] = value; }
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
        /// 属性:Nums(获取/设置)
        /// </summary>
        public int Nums
        {
            get { return DataConvert.ToInt(entityCus["nums"]); }
            set { entityCus["nums"] = value; }
        }

        /// <summary>
        /// 属性:Limitnums(获取/设置)
        /// </summary>
        public int Limitnums
        {
            get { return DataConvert.ToInt(entityCus["limitnums"]); }
            set { entityCus["limitnums"] = value; }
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
        /// 属性:Useshiptpl(获取/设置)
        /// </summary>
        public string Useshiptpl
        {
            get { return DataConvert.ToString(entityCus["useshiptpl"]); }
            set { entityCus["useshiptpl"] = value; }
        }

        /// <summary>
        /// 属性:Shiptplid(获取/设置)
        /// </summary>
        public int Shiptplid
        {
            get { return DataConvert.ToInt(entityCus["shiptplid"]); }
            set { entityCus["shiptplid"] = value; }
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
        /// 属性:Operatetypes(获取/设置)
        /// </summary>
        public string Operatetypes
        {
            get { return DataConvert.ToString(entityCus["operatetypes"]); }
            set { entityCus["operatetypes"] = value; }
        }

        /// <summary>
        /// 属性:Integrity(获取/设置)
        /// </summary>
        public int Integrity
        {
            get { return DataConvert.ToInt(entityCus["integrity"]); }
            set { entityCus["integrity"] = value; }
        }

        /// <summary>
        /// 属性:Modifyinfo(获取/设置)
        /// </summary>
        public string Modifyinfo
        {
            get { return DataConvert.ToString(entityCus["modifyinfo"]); }
            set { entityCus["modifyinfo"] = value; }
        }

        /// <summary>
        /// 属性:Modifydate(获取/设置)
        /// </summary>
        public DateTime Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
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
        /// 属性:Syssortid(获取/设置)
        /// </summary>
        public int Syssortid
        {
            get { return DataConvert.ToInt(entityCus["syssortid"]); }
            set { entityCus["syssortid"] = value; }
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
        /// 属性:Crtdate(获取/设置)
        /// </summary>
        public DateTime Crtdate
        {
            get { return DataConvert.ToDateTime(entityCus["crtdate"]); }
            set { entityCus["crtdate"] = value; }
        }

        /// <summary>
        /// 属性:ShortTitle(获取/设置)
        /// </summary>
        public string ShortTitle
        {
            get { return DataConvert.ToString(entityCus["shorttitle"]); }
            set { entityCus["shorttitle"] = value; }
        }

        /// <summary>
        /// 属性:Auctionpoint(获取/设置)
        /// </summary>
        public string Auctionpoint
        {
            get { return DataConvert.ToString(entityCus["auctionpoint"]); }
            set { entityCus["auctionpoint"] = value; }
        }

        /// <summary>
        /// 属性:Repairname(获取/设置)
        /// </summary>
        public string Repairname
        {
            get { return DataConvert.ToString(entityCus["repairname"]); }
            set { entityCus["repairname"] = value; }
        }

        /// <summary>
        /// 属性:Productid(获取/设置)
        /// </summary>
        public int Productid
        {
            get { return DataConvert.ToInt(entityCus["productid"]); }
            set { entityCus["productid"] = value; }
        }

        /// <summary>
        /// 属性:SizeMappingTemplateId(获取/设置)
        /// </summary>
        public string SizeMappingTemplateId
        {
            get { return DataConvert.ToString(entityCus["sizemappingtemplateid"]); }
            set { entityCus["sizemappingtemplateid"] = value; }
        }
        #endregion

        /// <summary>
        /// 克隆(对象)
        /// </summary>
        public new Sp_item Clone()
        {
            return (Sp_item)base.Clone();
        }
    }
}
