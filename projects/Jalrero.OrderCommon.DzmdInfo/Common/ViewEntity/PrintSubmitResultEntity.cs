using System;

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity {
	/// <summary>
	/// 提交结果实体类
	/// </summary>
    public class PrintSubmitResultEntity {
        /// <summary>
        /// 指令类型，当前为print
        /// </summary>
        public String Cmd { get; set; }
        /// <summary>
        /// 结果信息
        /// </summary>
        public String Msg { get; set; }
        /// <summary>
        /// 唯一请求标识
        /// </summary>
        public String RequestId { get; set; }
        /// <summary>
        /// 任务提交结果，“SUCCESS”和“FAILED”两种结果
        /// </summary>
        public String Status { get; set; }
        /// <summary>
        /// 收件员下任务唯一id，长度等于或大于1，最大不超过255个字符。
        /// </summary>
        public String TaskId { get; set; }
    }
}
