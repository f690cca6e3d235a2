// Bill_printSet: this tool's print settings (table bill_printSet), which no part of this tool holds; as the other order tools' copies
// (157_jalreroDDDDOrderPrintDbEntity), the members this tool reads.
using System;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.DbEntity
{
    /// <summary>
    /// 打印设置：默认模板、各单据的打印机与多打印机模式
    /// </summary>
    public class Bill_printSet : BaseEntity
    {
        private EntityCustom entityCus;
        public Bill_printSet()
        {
            entityCus = new EntityCustom("bill_printSet");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 是否启用多个打印机模式
        ///</summary>
        public bool Usemultiprinter
        {
            get { return DataConvert.ToBoolean(entityCus["usemultiprinter"]); }
            set { entityCus["usemultiprinter"] = value; }
        }
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        public string Logisticsprinters
        {
            get { return DataConvert.ToString(entityCus["logisticsprinters"]); }
            set { entityCus["logisticsprinters"] = value; }
        }
        public int Defaultlogisticsid
        {
            get { return DataConvert.ToInt(entityCus["defaultlogisticsid"]); }
            set { entityCus["defaultlogisticsid"] = value; }
        }
        public int Defaultinvoicetmpid
        {
            get { return DataConvert.ToInt(entityCus["defaultinvoicetmpid"]); }
            set { entityCus["defaultinvoicetmpid"] = value; }
        }
        public string Invoicetmpprinter
        {
            get { return DataConvert.ToString(entityCus["invoicetmpprinter"]); }
            set { entityCus["invoicetmpprinter"] = value; }
        }
        /// <summary>
        /// 是否全部订单都绑定物流面单发货单
        ///</summary>
        public bool Fixlogisticsprintertotmp
        {
            get { return DataConvert.ToBoolean(entityCus["fixlogisticsprintertotmp"]); }
            set { entityCus["fixlogisticsprintertotmp"] = value; }
        }
    }
}
