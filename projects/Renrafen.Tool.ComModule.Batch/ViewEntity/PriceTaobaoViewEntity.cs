/*
 * Carries the settings for a batch price change on Taobao items: the source item list, whether a
 * fixed new price or a formula is applied, and for a formula the operator, operand and rounding.
 * NewPrice and OperationNum are held as strings, so whatever consumes this entity has to parse
 * them.
 */
using System.Collections.Generic;

using Renrafen.Tool.ComModule.Batch.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 淘宝系统商品修改价格的ViewEntity
    /// </summary>
    public class PriceTaobaoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 修改类型的枚举
        /// </summary>
        public enum ChangeTypeEnum
        {
            /// <summary>
            /// None is the zero value, so a new entity has ChangeType None until a type is set.
            /// </summary>
            None = 0,
            NewPrice = 1,
            Formula = 2
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        public enum OperationTypeEnum
        {
            None = 0,
            Plus = 1,
            Minus = 2,
            Multiple = 3,
            Division = 4
        }

        /// <summary>
        /// 取整方式
        /// </summary>
        public enum RoundTypeEnum :int
        {
            None = 0,
            /// <summary>
            /// Yuan has the same value as None, so a RoundType of 0 equals both members.
            /// </summary>
            Yuan = 0,
            Jiao = 1,
            Fen = 2
        }
        /// <summary>
        /// 源数据名称，为添加前的原始数据
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }

        /// <summary>
        /// 区分修改类型，1：修改价格，2：在现实价格的上面进行运算
        /// </summary>
        public ChangeTypeEnum ChangeType { get; set; }
        /// <summary>
        /// 新的价格
        /// </summary>
        public string NewPrice { get; set; }
        /// <summary>
        /// 操作符
        /// </summary>
        public OperationTypeEnum OperationType { get; set; }
        /// <summary>
        /// 取整方式
        /// </summary>
        public RoundTypeEnum RoundType { get; set; }
        /// <summary>
        /// 操作数
        /// </summary>
        public string OperationNum { get; set; }
        /// <summary>
        /// 是否修改颜色，尺寸价格
        /// </summary>
        public bool UpdateSellPropertyPrice { get; set; }
    }
}
