using System;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 反馈/建议视图实体
    /// </summary>
    class FeedBackInfoViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int IndexNum { get; set; }
        /// <summary>
        /// 反馈/建议信息
        /// </summary>
        public string FeedBackInfo { get; set; }
        /// <summary>
        /// 是否收到回复
        /// </summary>
        public bool IsWriteBack { get; set; }
        /// <summary>
        /// 回复内容
        /// </summary>
        public string WriteBackInfo { get; set; }
        /// <summary>
        /// 回复时间
        /// </summary>
        public DateTime WriteBackTime { get; set; }
        
    }


}
