// Renrafen.Tool.ComModule.DbEntity.Sp_item: entity of table sp_item of an item tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;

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

        /// <summary>
        /// 属性:PicUploadId(获取/设置)
        /// </summary>
        public int PicUploadId
        {
            get { return DataConvert.ToInt(entityCus["picuploadid"]); }
            set { entityCus["picuploadid"] = value; }
        }

        /// <summary>
        /// 属性:Oldname(获取/设置)
        /// </summary>
        public string Oldname
        {
            get { return DataConvert.ToString(entityCus["oldname"]); }
            set { entityCus["oldname"] = value; }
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
        /// 属性:Isautopub(获取/设置)
        /// </summary>
        public string Isautopub
        {
            get { return DataConvert.ToString(entityCus["isautopub"]); }
            set { entityCus["isautopub"] = value; }
        }

        /// <summary>
        /// 属性:Isrepair(获取/设置)
        /// </summary>
        public string Isrepair
        {
            get { return DataConvert.ToString(entityCus["isrepair"]); }
            set { entityCus["isrepair"] = value; }
        }

        /// <summary>
        /// 属性:Isreturn(获取/设置)
        /// </summary>
        public string Isreturn
        {
            get { return DataConvert.ToString(entityCus["isreturn"]); }
            set { entityCus["isreturn"] = value; }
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
        /// 属性:Isticket(获取/设置)
        /// </summary>
        public string Isticket
        {
            get { return DataConvert.ToString(entityCus["isticket"]); }
            set { entityCus["isticket"] = value; }
        }

        /// <summary>
        /// 属性:Isvirtual(获取/设置)
        /// </summary>
        public string Isvirtual
        {
            get { return DataConvert.ToString(entityCus["isvirtual"]); }
            set { entityCus["isvirtual"] = value; }
        }

        /// <summary>
        /// 属性:Kcitemid(获取/设置)
        /// </summary>
        public int Kcitemid
        {
            get { return DataConvert.ToInt(entityCus["kcitemid"]); }
            set { entityCus["kcitemid"] = value; }
        }

        /// <summary>
        /// 属性:Photomodified(获取/设置)
        /// </summary>
        public int Photomodified
        {
            get { return DataConvert.ToInt(entityCus["photomodified"]); }
            set { entityCus["photomodified"] = value; }
        }

        /// <summary>
        /// 属性:Synchstate(获取/设置)
        /// </summary>
        public int Synchstate
        {
            get { return DataConvert.ToInt(entityCus["synchstate"]); }
            set { entityCus["synchstate"] = value; }
        }

        /// <summary>
        /// 属性:Substock(获取/设置)
        /// </summary>
        public int Substock
        {
            get { return DataConvert.ToInt(entityCus["substock"]); }
            set { entityCus["substock"] = value; }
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
        /// 属性:Discount(获取/设置)
        /// </summary>
        public string Discount
        {
            get { return DataConvert.ToString(entityCus["discount"]); }
            set { entityCus["discount"] = value; }
        }

        /// <summary>
        /// 属性:Weight(获取/设置)
        /// </summary>
        public decimal Weight
        {
            get { return DataConvert.ToDecimal(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }

        /// <summary>
        /// 属性:Cityname(获取/设置)
        /// </summary>
        public string Cityname
        {
            get { return DataConvert.ToString(entityCus["cityname"]); }
            set { entityCus["cityname"] = value; }
        }

        /// <summary>
        /// 属性:Detailurl(获取/设置)
        /// </summary>
        public string Detailurl
        {
            get { return DataConvert.ToString(entityCus["detailurl"]); }
            set { entityCus["detailurl"] = value; }
        }

        /// <summary>
        /// 属性:Kcitemname(获取/设置)
        /// </summary>
        public string Kcitemname
        {
            get { return DataConvert.ToString(entityCus["kcitemname"]); }
            set { entityCus["kcitemname"] = value; }
        }

        /// <summary>
        /// 属性:Paytype(获取/设置)
        /// </summary>
        public string Paytype
        {
            get { return DataConvert.ToString(entityCus["paytype"]); }
            set { entityCus["paytype"] = value; }
        }

        /// <summary>
        /// 属性:Provincename(获取/设置)
        /// </summary>
        public string Provincename
        {
            get { return DataConvert.ToString(entityCus["provincename"]); }
            set { entityCus["provincename"] = value; }
        }

        /// <summary>
        /// 属性:Selltypename(获取/设置)
        /// </summary>
        public string Selltypename
        {
            get { return DataConvert.ToString(entityCus["selltypename"]); }
            set { entityCus["selltypename"] = value; }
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
        /// 属性:Size(获取/设置)
        /// </summary>
        public string Size
        {
            get { return DataConvert.ToString(entityCus["size"]); }
            set { entityCus["size"] = value; }
        }

        /// <summary>
        /// 属性:Ticketname(获取/设置)
        /// </summary>
        public string Ticketname
        {
            get { return DataConvert.ToString(entityCus["ticketname"]); }
            set { entityCus["ticketname"] = value; }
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
        /// 属性:Showurl(获取/设置)
        /// </summary>
        public string Showurl
        {
            get { return DataConvert.ToString(entityCus["showurl"]); }
            set { entityCus["showurl"] = value; }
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
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_item> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_item> list = new List<Sp_item>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_item temp_entity = new Sp_item();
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
