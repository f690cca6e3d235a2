/*
 * Groups a property list, Sp_item and Sp_ixvonexItem records, pictures and a sort id into one view
 * entity; ProNameValue separately pairs a property id with a name, value and checked flag.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    public class PropertyIxvonexViewEntity: Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 属性列表
        /// </summary>
        public List<PropertyItem> PropertyList { get; set; }

        /// <summary>
        /// 基本数据参数
        /// </summary>
        public Sp_item Sp_item { get; set; }

        public Sp_ixvonexItem sp_IxvonexItem { get; set; }

        public List<PictureInfo> PictureInfoList { get; set; }

        /// <summary>
        /// Being an int, it reads 0 until assigned, while the list and record members read null.
        /// </summary>
        public int SysSortId { get; set; }
    }

    public class ProNameValue
    {
        public int PropertyId { set; get; }
        public string Name { set; get; }
        public string Value { set; get; }
        public bool Checked { set; get; }
    }
}
