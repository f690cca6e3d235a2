/*
 * Row data for one item in a duplicate-item check. Description attributes label name, code and
 * photo, and ItemId has none.
 */
using System.ComponentModel;
namespace Renrafen.Tool.ComModule.TransSort.ViewEntity
{
    public class CheckRepeatSpitemViewEntity
    {
        public int ItemId { get; set; }
        [Description("原始商品名称")]
        public string ItemName { get; set; }
        [Description("商品编号")]
        public string ItemCode { get; set; }
        [Description("图片")]
        public string Photo { get; set; }

    }
}
