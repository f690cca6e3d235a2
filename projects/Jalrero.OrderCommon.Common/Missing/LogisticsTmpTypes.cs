// Types of Jalrero.OrderCommon.Common that the express-template module (Jalrero.OrderCommon.LogisticsTmp) and the order tools use and no part holds, written from their callers.
using System;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    /// <summary>
    /// Row of "bill_logisticsNo": the express-slip number that a template prints next on one printer, and the step it grows by.
    /// </summary>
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

        /// <summary>模板ID</summary>
        public int Logisticstmpid
        {
            get { return DataConvert.ToInt(this.entityCus["logisticstmpid"]); }
            set { this.entityCus["logisticstmpid"] = value; }
        }

        /// <summary>模板名称</summary>
        public string Logisticstmpname
        {
            get { return DataConvert.ToString(this.entityCus["logisticstmpname"]); }
            set { this.entityCus["logisticstmpname"] = value; }
        }

        /// <summary>当前运单号</summary>
        public string Curlogisticsno
        {
            get { return DataConvert.ToString(this.entityCus["curlogisticsno"]); }
            set { this.entityCus["curlogisticsno"] = value; }
        }

        /// <summary>运单号递增数</summary>
        public int Autoadd
        {
            get { return DataConvert.ToInt(this.entityCus["autoadd"]); }
            set { this.entityCus["autoadd"] = value; }
        }

        /// <summary>打印机</summary>
        public string Printers
        {
            get { return DataConvert.ToString(this.entityCus["printers"]); }
            set { this.entityCus["printers"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }
    }
}
