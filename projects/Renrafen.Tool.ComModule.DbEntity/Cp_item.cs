// Renrafen.Tool.ComModule.DbEntity.Cp_item: entity of table cp_item of an item tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 复制的商品（复制工具取得的源商品数据）
    /// </summary>
    public partial class Cp_item : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Cp_item()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("cp_item");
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
        /// 属性:ItemId(获取/设置)
        /// </summary>
        public int ItemId
        {
            get { return DataConvert.ToInt(entityCus["itemid"]); }
            set { entityCus["itemid"] = value; }
        }

        /// <summary>
        /// 属性:TaskId(获取/设置)
        /// </summary>
        public int TaskId
        {
            get { return DataConvert.ToInt(entityCus["taskid"]); }
            set { entityCus["taskid"] = value; }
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
        /// 属性:Productid(获取/设置)
        /// </summary>
        public int Productid
        {
            get { return DataConvert.ToInt(entityCus["productid"]); }
            set { entityCus["productid"] = value; }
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
        /// 属性:Brand(获取/设置)
        /// </summary>
        public string Brand
        {
            get { return DataConvert.ToString(entityCus["brand"]); }
            set { entityCus["brand"] = value; }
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
        /// 属性:Picurl(获取/设置)
        /// </summary>
        public string Picurl
        {
            get { return DataConvert.ToString(entityCus["picurl"]); }
            set { entityCus["picurl"] = value; }
        }

        /// <summary>
        /// 属性:Props(获取/设置)
        /// </summary>
        public string Props
        {
            get { return DataConvert.ToString(entityCus["props"]); }
            set { entityCus["props"] = value; }
        }

        /// <summary>
        /// 属性:Propsstr(获取/设置)
        /// </summary>
        public string Propsstr
        {
            get { return DataConvert.ToString(entityCus["propsstr"]); }
            set { entityCus["propsstr"] = value; }
        }

        /// <summary>
        /// 属性:Packinglist(获取/设置)
        /// </summary>
        public string Packinglist
        {
            get { return DataConvert.ToString(entityCus["packinglist"]); }
            set { entityCus["packinglist"] = value; }
        }

        /// <summary>
        /// 属性:Marketdate(获取/设置)
        /// </summary>
        public DateTime Marketdate
        {
            get { return DataConvert.ToDateTime(entityCus["marketdate"]); }
            set { entityCus["marketdate"] = value; }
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
        /// 属性:Status(获取/设置)
        /// </summary>
        public int Status
        {
            get { return DataConvert.ToInt(entityCus["status"]); }
            set { entityCus["status"] = value; }
        }

        /// <summary>
        /// 属性:EditInfo(获取/设置)
        /// </summary>
        public string EditInfo
        {
            get { return DataConvert.ToString(entityCus["editinfo"]); }
            set { entityCus["editinfo"] = value; }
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
        /// 属性:Createddate(获取/设置)
        /// </summary>
        public DateTime Createddate
        {
            get { return DataConvert.ToDateTime(entityCus["createddate"]); }
            set { entityCus["createddate"] = value; }
        }
        #endregion
    }
}
