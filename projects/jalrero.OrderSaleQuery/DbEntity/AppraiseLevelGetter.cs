// AppraiseLevelGetter of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/AppraiseLevelGetter.cs (the same class of another order tool) and fitted to this tool.
namespace jalrero.OrderSaleQuery.DbEntity
{
    public class AppraiseLevelGetter
    {
        /// <summary>
        /// Uses 3 good, 2 neutral, 1 bad. Any other level gives an empty string.
        /// </summary>
        public static string GetAppraiseLevel(int level)
        {
            switch (level)
            {
                case 3:
                    return "好评";
                    
                case 2:
                    return "中评";
                    
                case 1:
                    return "差评";
                    
                default:
                    return "";
                    
            }

        }
    }
}
