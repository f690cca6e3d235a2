/*
 * Plain data holders for batch property edits. A PropertyTaobaoViewEntity groups the item ids to
 * edit, the property values to apply and a flag saying whether more properties follow. Each
 * PropertyValueTaobaoViewEntity carries two ids, a key, and lists of names and values. No accessor
 * validates or copies its value, and the lists start as null.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 属性
    /// </summary>
    public class PropertyTaobaoViewEntity : ViewEntityBase
    {
        private IList<int> _ItemIdList;
        private IList<PropertyValueTaobaoViewEntity> _PropertyValueList;
        /// <summary>
        /// Defaults to false, so a new instance reports no further properties until a caller sets
        /// it.
        /// </summary>
        private bool _HasNext;

        /// <summary>
        /// 宝贝列表
        /// </summary>
        public IList<int> ItemIdList
        {
            get { return _ItemIdList; }
            set { _ItemIdList = value; }
        }

        /// <summary>
        /// 属性值
        /// </summary>
        public IList<PropertyValueTaobaoViewEntity> PropertyValueList
        {
            get { return _PropertyValueList; }
            set { _PropertyValueList = value; }
        }

        /// <summary>
        /// 是否还有属性
        /// </summary>
        public bool HasNext
        {
            get { return _HasNext; }
            set { _HasNext = value; }
        }
    }

    /// <summary>
    /// 属性值
    /// </summary>
    public class PropertyValueTaobaoViewEntity
    {
        private int _PropertyId;
        private string _PropertyKey;
        /// <summary>
        /// This is a separate field from _PropertyId, although both properties carry the same
        /// summary text.
        /// </summary>
        private int _SysId;
        /// <summary>
        /// The names and values are two independent lists; nothing here keeps their lengths or
        /// order in step.
        /// </summary>
        private IList<string> _PropertyNames;
        private IList<string> _PropertyValues;

        /// <summary>
        /// 宝贝属性Id
        /// </summary>
        public int PropertyId
        {
            get { return _PropertyId; }
            set { _PropertyId = value; }
        }

        /// <summary>
        /// 属性key(如果是销售属性,扩展时使用)
        /// </summary>
        public string PropertyKey
        {
            get { return _PropertyKey; }
            set { _PropertyKey = value; }
        }

        /// <summary>
        /// 宝贝属性Id
        /// </summary>
        public int SysId
        {
            get { return _SysId; }
            set { _SysId = value; }
        }

        /// <summary>
        /// 属性名
        /// </summary>
        public IList<string> PropertyNames
        {
            get { return _PropertyNames; }
            set { _PropertyNames = value; }
        }

        /// <summary>
        /// 实际值
        /// </summary>
        public IList<string> PropertyValues
        {
            get { return _PropertyValues; }
            set { _PropertyValues = value; }
        }
    }

}
