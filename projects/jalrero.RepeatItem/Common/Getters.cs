// The names that the result views show for a duplicate record's rule and an item's state (no part holds them): written from their callers.
namespace jalrero.RepeatItem.Common
{
    /// <summary>
    /// 重复规则名称（Sp_repeatRecord/Sp_repeatItem.Repeattype，由RepeatProductCheckService写入）
    /// </summary>
    public static class RepeateTypeGetter
    {
        public static string GetRepeatTypeByValue(int repeatType)
        {
            switch (repeatType)
            {
                case 0:
                    return "商品名称重复";
                case 1:
                    return "商品编码重复";
                case 2:
                    return "商品名称、编码重复";
                default:
                    return string.Empty;
            }
        }
    }

    /// <summary>
    /// 商品状态名称（Sp_repeatItem.Itemstate，取自刷新商品列表时写入的Shop_item.State）
    /// </summary>
    public static class ItemStateGetter
    {
        public static string GetItemStateByValue(int itemState)
        {
            switch (itemState)
            {
                case 1:
                    return "出售中";
                case 0:
                    return "仓库中";
                case 9:
                    return "已售完";
                case -1:
                    return "违规下架";
                default:
                    return string.Empty;
            }
        }
    }
}
