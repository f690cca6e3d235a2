/*
 * Carries one item for export: its id, its name and text describing the source system. Each value
 * is a plain field-backed property with no checks.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    /// <summary>
    /// 导出文件视图实体类
    /// </summary>
    public class ExportViewEntity : ViewEntityBase
    {
        private int _itemId;
        /// <summary>
        /// 商品Id
        /// </summary>
        public int ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private string _itemName;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }

        /// <summary>
        /// Free text; the class imposes no format and accepts null.
        /// </summary>
        private string _sysInfo;
        /// <summary>
        /// 原系统信息
        /// </summary>
        public string SysInfo
        {
            get { return _sysInfo; }
            set { _sysInfo = value; }
        }
    }
}
