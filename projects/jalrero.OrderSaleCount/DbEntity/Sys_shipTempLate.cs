// Sys_shipTempLate: the tool's own row of the "sys_shipTemplate" table (no part holds it; written after Jalrero.OrderCommon.Common's Sys_shipTemplate, with the members this tool's daos and services use).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.DbEntity
{
    public class Sys_shipTempLate : BaseEntity
    {
        private EntityCustom entityCus;

        public Sys_shipTempLate()
        {
            this.entityCus = new EntityCustom("sys_shipTemplate");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public int Shipcompanyid
        {
            get { return DataConvert.ToInt(this.entityCus["shipcompanyid"]); }
            set { this.entityCus["shipcompanyid"] = value; }
        }

        public string Shipcompanyname
        {
            get { return DataConvert.ToString(this.entityCus["shipcompanyname"]); }
            set { this.entityCus["shipcompanyname"] = value; }
        }

        public string ShipTemplateName
        {
            get { return DataConvert.ToString(this.entityCus["shiptemplatename"]); }
            set { this.entityCus["shiptemplatename"] = value; }
        }

        public string Backgroundimage
        {
            get { return DataConvert.ToString(this.entityCus["backgroundimage"]); }
            set { this.entityCus["backgroundimage"] = value; }
        }

        /// <summary>
        /// 快递单价（运费统计的实际运费）
        /// </summary>
        public decimal ShipTempLatePrice
        {
            get { return DataConvert.ToDecimal(this.entityCus["shiptemplateprice"]); }
            set { this.entityCus["shiptemplateprice"] = value; }
        }

        public int Del
        {
            get { return DataConvert.ToInt(this.entityCus["del"]); }
            set { this.entityCus["del"] = value; }
        }
    }
}
