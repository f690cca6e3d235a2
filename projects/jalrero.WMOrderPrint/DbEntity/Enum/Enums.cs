// DownloadTypeEnum / PayTypeGetter: the download kinds (create/update, as the condition's CreateOrUpdate holds them) and the payment kinds'
// texts that the export writes; no part of this tool holds them, written from their callers.
namespace jalrero.WMOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        create = 0,
        update = 1
    }

    public class PayTypeGetter
    {
        /// <summary>
        /// 付款方式名称（未定义的为空）
        /// </summary>
        public static string GetOrderStateNameByValue(int payType)
        {
            switch ((PayTypeEnum)payType)
            {
                case PayTypeEnum.COMMON: return "一口价";
                case PayTypeEnum.STEP: return "分阶段付款";
                case PayTypeEnum.COD: return "货到付款";
                case PayTypeEnum.OTHER: return "其他";
                default: return "";
            }
        }
    }
}
