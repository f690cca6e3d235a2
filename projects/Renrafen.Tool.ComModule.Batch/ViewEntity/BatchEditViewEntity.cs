/*
 * Carries a batch edit page's chosen edit type and the raw string value to apply, as plain get and
 * set properties with no validation.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 批量编辑页面 视图对象
    /// </summary>
    public class BatchEditViewEntity : ViewEntityBase
    {
        private BatchEditTypeEnum _editType;
        /// <summary>
        /// 编辑类型
        /// </summary>
        public BatchEditTypeEnum BatchEditType
        {
            get { return _editType; }
            set { _editType = value; }
        }

        /// <summary>
        /// Stored unchecked, so it may be null or empty; the code that reads it has to handle that.
        /// </summary>
        private string _editValue;
        /// <summary>
        /// 编辑值
        /// </summary>
        public string EditValue
        {
            get { return _editValue; }
            set { _editValue = value; }
        }
    }
}
