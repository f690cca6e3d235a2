/*
 * Pairs a message record with the text shown for it on the page.
 */
namespace Renrafen.ToolBox.ViewEntity
{
   class MsgViewEntity :Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 消息对象
        /// </summary>
        public Renrafen.ToolBox.DbEntity.Sys_msg Msg { get; set; }
        /// <summary>
        /// 页面显示信息
        /// </summary>
        public string DisplayInfo { set; get; }

    }
}
