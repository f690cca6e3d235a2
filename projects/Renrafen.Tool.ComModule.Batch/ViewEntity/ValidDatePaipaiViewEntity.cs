/*
 * Holds the input for a batch validity-period change: the rows as they were before editing and the
 * single new validity value chosen for them. Both are plain get/set properties over private
 * fields, with no validation.
 */
using System.Collections;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 拍拍有效期批量操作 ViewEntity
    /// </summary>
    public class ValidDatePaipaiViewEntity:ViewEntityBase
    {
        #region 变量

        /// <summary>
        /// Rows captured before editing. This holds whatever list the caller assigns, and is null
        /// until one is set.
        /// </summary>
        IList<BatchItemViewEntity> _sourceViewEntityList;
        string _validDateValue;

        #endregion

        #region 属性

        /// <summary>
        /// 修改前的值集合
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList
        {
            get
            {
                return _sourceViewEntityList;
            }

            set
            {
                _sourceViewEntityList = value;
            }
        }

        /// <summary>
        /// 有效期值
        /// </summary>
        public string ValidDateValue
        {
            get
            {
                return _validDateValue;
            }

            set
            {
                _validDateValue = value;
            }
        }
        #endregion
    }
}
