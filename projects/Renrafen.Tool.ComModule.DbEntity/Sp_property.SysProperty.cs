// Renrafen.Tool.ComModule.DbEntity.Sp_property: the platform property an item's property value belongs to (not a column; filled by the Dao that reads it).
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_property
    {
        /// <summary>
        /// 对应的平台属性
        /// </summary>
        public Sys_sysProperty SysProperty { get; set; }
    }
}
