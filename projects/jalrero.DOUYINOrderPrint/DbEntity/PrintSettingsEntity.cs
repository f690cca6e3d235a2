// PrintSettingsEntity: the settings of one express-slip print that OrdersPrintPresenter's AutoSaveLogisticCompany (part 186) takes; no part
// holds it, written with the members its callers read: the printer, the express template, whether waybill numbers are made anew, and the
// template's auto-increment of the number.
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DOUYINOrderPrint.DbEntity
{
    public class PrintSettingsEntity
    {
        /// <summary>快递单打印机</summary>
        public string Printer { get; set; }

        /// <summary>快递单模板</summary>
        public Sys_shipTemplate Sys_shipTemplate { get; set; }

        /// <summary>是否重新分配运单号</summary>
        public bool AutoCreate { get; set; }

        /// <summary>运单号自动递增</summary>
        public int AddNum { get; set; }

        /// <summary>打印组件（dytool、sszgtool、pddtool、pttool ...）</summary>
        public string ToolName { get; set; }

        /// <summary>电子面单来源（ByShop、ByMELLEDOR、ByPDD、ByNotPDD ...）</summary>
        public string PrintType { get; set; }

        /// <summary>电子面单纸张（按模板的用户配置）</summary>
        public string PageType { get; set; }

        /// <summary>非标准模板设置（按模板的用户配置）</summary>
        public string StandardValue { get; set; }

        /// <summary>京东店铺</summary>
        public string JdShop { get; set; }

        /// <summary>电子面单账号编号</summary>
        public int DzmdID { get; set; }
    }
}
