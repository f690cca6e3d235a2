// Bill_column, Bill_gridColumn and Bill_itemShortName: the list layout and short-title rows that the list dao (part 107, OrderListDao) reads and
// writes; no part of this tool holds them. Written after the ZZPT and Kuaishou tools' copies of the order tools' entities of these tables, with
// the members the dao uses.
using System;
using Renrafen.CommonUtil;

namespace jalrero.RRDOrderPrint.DbEntity
{
    /// <summary>
    /// 可显示的列（bill_column）
    /// </summary>
    public class Bill_column : BaseEntity
    {
        private readonly EntityCustom entityCus = new EntityCustom("bill_column");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            set { this.entityCus["id"] = value; }
            get { return DataConvert.ToInt(this.entityCus["id"]); }
        }
    }

    /// <summary>
    /// 列表布局的列（bill_gridColumn，按 gridCode 分组，sortIndex 排序）
    /// </summary>
    public class Bill_gridColumn : BaseEntity
    {
        private readonly EntityCustom entityCus = new EntityCustom("bill_gridColumn");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            set { this.entityCus["id"] = value; }
            get { return DataConvert.ToInt(this.entityCus["id"]); }
        }

        public string Columnname
        {
            set { this.entityCus["columnname"] = value; }
            get { return DataConvert.ToString(this.entityCus["columnname"]); }
        }

        public string Columncode
        {
            set { this.entityCus["columncode"] = value; }
            get { return DataConvert.ToString(this.entityCus["columncode"]); }
        }

        public int Sortindex
        {
            set { this.entityCus["sortindex"] = value; }
            get { return DataConvert.ToInt(this.entityCus["sortindex"]); }
        }
    }

    /// <summary>
    /// 商品简称（bill_itemShortName）
    /// </summary>
    public class Bill_itemShortName : BaseEntity
    {
        private readonly EntityCustom entityCus = new EntityCustom("bill_itemShortName");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            set { this.entityCus["id"] = value; }
            get { return DataConvert.ToInt(this.entityCus["id"]); }
        }

        public string Itemname
        {
            set { this.entityCus["itemname"] = value; }
            get { return DataConvert.ToString(this.entityCus["itemname"]); }
        }

        public string Itemshortname
        {
            set { this.entityCus["itemshortname"] = value; }
            get { return DataConvert.ToString(this.entityCus["itemshortname"]); }
        }

        public string Onlinekey
        {
            set { this.entityCus["onlinekey"] = value; }
            get { return DataConvert.ToString(this.entityCus["onlinekey"]); }
        }

        public DateTime Modifytime
        {
            set { this.entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
        }
    }
}
