// Bill_logisticsNo: the stored tracking-number counter per express template and printer (table bill_logisticsNo), which the order tools'
// ShipTemplateDao/Service and the express-template module read and save; no part holds it. Written from its callers, like Bill_printerToTemplate.
using System;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class Bill_logisticsNo : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_logisticsNo()
        {
            this.entityCus = new EntityCustom("bill_logisticsNo");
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

        public int Logisticstmpid
        {
            get { return DataConvert.ToInt(this.entityCus["logisticstmpid"]); }
            set { this.entityCus["logisticstmpid"] = value; }
        }

        public string Logisticstmpname
        {
            get { return DataConvert.ToString(this.entityCus["logisticstmpname"]); }
            set { this.entityCus["logisticstmpname"] = value; }
        }

        public string Printers
        {
            get { return DataConvert.ToString(this.entityCus["printers"]); }
            set { this.entityCus["printers"] = value; }
        }

        public string Curlogisticsno
        {
            get { return DataConvert.ToString(this.entityCus["curlogisticsno"]); }
            set { this.entityCus["curlogisticsno"] = value; }
        }

        public int Autoadd
        {
            get { return DataConvert.ToInt(this.entityCus["autoadd"]); }
            set { this.entityCus["autoadd"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }
    }
}
