using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 标题视图实体
    /// </summary>
    public class NameViewEntity : ViewEntityBase
    {
        #region 公共属性 get/set

        /// <summary>
        /// 源视图实体集合
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        /// <summary>
        /// 修改类型
        /// </summary>
        public ChangeTypeEnum ChangeType { get; set; }

        /// <summary>
        /// 前缀
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// 后缀
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// 查找内容
        /// </summary>
        public string FindText { get; set; }

        /// <summary>
        /// 替换内容
        /// </summary>
        public string ReplaceText { get; set; }

        /// <summary>
        /// 新宝贝名称
        /// </summary>
        public string NewItemName { get; set; }

        #endregion

        #region 枚举定义

        /// <summary>
        /// 修改类型
        /// </summary>
        public enum ChangeTypeEnum
        {
            /// <summary>
            /// 无
            /// </summary>
            None = 0,

            /// <summary>
            /// 添加
            /// </summary>
            Add = 1,

            /// <summary>
            /// 查找替换
            /// </summary>
            FindAndReplace = 2,

            /// <summary>
            /// 替换标题
            /// </summary>
            ReplaceAll = 3
        }
        #endregion
    }
}
