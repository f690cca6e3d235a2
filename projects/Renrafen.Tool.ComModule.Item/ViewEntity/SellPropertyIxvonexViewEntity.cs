/*
 * Carries the sell property data for the Ixvonex item view: the property list, the list of their
 * values and the system category id, all as plain get/set properties with no checks.
 */
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    public class SellPropertyIxvonexViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        private List<PropertyItem> _sellPropertyList;

        /// <summary>
        /// 销售属性列表
        /// </summary>
        public List<PropertyItem> SellPropertyList
        {
            get { return _sellPropertyList; }
            set { _sellPropertyList = value; }
        }
        private List<SellPropertyItem> _sellPropertyValueList;
        /// <summary>
        /// 销售属性值列表
        /// </summary>
        public List<SellPropertyItem> SellPropertyValueList
        {
            get { return _sellPropertyValueList; }
            set { _sellPropertyValueList = value; }
        }
        /// <summary>
        /// Stays 0 until set, while both lists stay null until they are assigned.
        /// </summary>
        private int _sysSortId;

        /// <summary>
        /// 系统类目ID
        /// </summary>
        public int SysSortId
        {
            get { return _sysSortId; }
            set { _sysSortId = value; }
        }
    }

    
}
