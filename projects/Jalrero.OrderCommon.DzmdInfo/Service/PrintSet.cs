/*
 * Plain data holders with no behaviour of their own. PrintSet wraps a print request with a nested
 * TaskInfo that carries the task ID and a preview flag. WSData groups per-barcode print state,
 * template references and a Sys_shipTemplate entity.
 */
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    /// <summary>
    /// 打印任务类
    /// </summary>
    public class PrintSet
    {
        public string ISVName { get; set; }
        public string ERPId { get; set; }
        public string cmd { get; set; }
        public string requestID { get; set; }
        public string verson { get; set; }
        /// <summary>
        /// Nested task details; it stays null until a caller assigns it, since nothing here creates
        /// one.
        /// </summary>
        public TaskInfo task { get; set; }
    }

    /// <summary>
    /// 打印任务类
    /// </summary>
    public class TaskInfo
    {
        public string taskID { get; set; }
        /// <summary>
        /// A plain bool here, whereas WSData.preview is a string holding copy-count and preview
        /// settings.
        /// </summary>
        public bool preview { get; set; }
    }

    /// <summary>
    /// 条码属性类
    /// </summary>
    public class WSData
    {
        /// <summary>
        /// 是否已打印
        /// </summary>
        public bool isPrint { get; set; }

        /// <summary>
        /// 打印机
        /// </summary>
        public string txtPrinter { get; set; }

        /// <summary>
        /// 运单模板系统ID
        /// </summary>
        public int sysId { get; set; }

        public int tolalCount { get; set; }


        /// <summary>
        /// 打印模板地址
        /// </summary>
        public string templateUrl { get; set; }

        public string requestID { get; set; }

        /// <summary>
        /// 包含打印份数和打印预览等的设置
        /// </summary>
        public string preview { get; set; }

        /// <summary>
        /// 物流编号
        /// </summary>
        public string cpCode { get; set; }
        public int key { get; set; }
        public string zdyUrl { get; set; }

        public string printSet { get; set; }

        /// <summary>
        /// Entity type imported from the DbEntity namespace; it defaults to null like the other
        /// reference-typed properties.
        /// </summary>
        public Sys_shipTemplate sys_shipTemplate { get; set; }
    }
}
