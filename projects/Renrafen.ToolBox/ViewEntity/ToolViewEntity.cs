using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using System.Drawing;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 工具视图实体
    /// </summary>
    class ToolViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        public string Code { set; get; }
        /// <summary>
        /// 工具名称
        /// </summary>
        public string Name { set; get; }
        /// <summary>
        /// 工具DB对象
        /// </summary>
        public Tool_productsInfo ToolInfo { set; get; }
        /// <summary>
        /// 编号
        /// </summary>
        public int IndexNum { set; get; }
        /// <summary>
        /// 工具图片
        /// </summary>
        public Image Img { get; set; }
        /// <summary>
        /// 系统级图片
        /// </summary>
        public IList<Image> SysImgs { get; set; }
        /// <summary>
        /// 信息级图片
        /// </summary>
        public IList<Image> InfoImgs { get; set; }
        /// <summary>
        /// 最近使用时间
        /// </summary>
        public DateTime LatestUseTime { get; set; }
    }
}
