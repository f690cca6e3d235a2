using System.Collections.Generic;
using System.Threading.Tasks;

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    /// <summary>
    /// 3.6.4.2.	打印返回结果
    /// </summary>
    public class PrintResultEntity
    {
        /// <summary>
        /// 命令类型
        /// </summary>
        public string Cmd
        { get; set; }

        /// <summary>
        /// 打印详情列表
        /// </summary>
        public IList<PrintStatus> PrintStatus
        { get; set; }

        /// <summary>
        /// 任务ID：可用于读取服务端打印机打印任务的状态
        /// </summary>
        public string TaskID
        { get; set; }

        /// <summary>
        /// 任务状态
        /// </summary>
        public string TaskStatus
        { get; set; }
    }

    /// <summary>
    /// One entry per printed document in a print result; all fields are kept as raw strings.
    /// </summary>
    public class PrintStatus
    {
        /// <summary>
        /// 打印详情
        /// </summary>
        public string Detail
        { get; set; }

        /// <summary>
        /// 单据打印ID
        /// 模板打印中是一个自增的数据（不重复），取值范围[0,readerItemCount）,表示PrintData数组的下标值。
        /// </summary>
        public string DocumentID
        { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Msg
        { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status
        { get; set; }
    }
}
