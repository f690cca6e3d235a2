/*
 * Translates between the int template type codes 1 to 7 and their display names in both
 * directions, with an empty string and 0 standing for anything unmatched.
 */
using System;

namespace jalrero.OrderCRM.DbEntity
{
    /// <summary>
    /// 有关模板类型的工具
    /// </summary>
    public static class TemplateTypeGetter
    {
        public static String GetTemplateTypeNameByTemplateType(int templateType)
        {
            switch (templateType)
            {
                case 1: return "催付短信";
                case 2: return "发货短信";
                case 3: return "好评短信";
                case 4: return "营销短信";
                case 5: return "延迟发货短信";
                case 6: return "指定号码发送";
                case 7: return "下单提醒";
                // Any other code, including 0, gives an empty string, which the reverse lookup
                // turns into 0.
                default: return "";
            }
        }

        public static int GetTemplateTypeByTemplateTypeName(String templateTypeName)
        {
            switch (templateTypeName)
            {
                case "催付短信": return 1;
                case "发货短信": return 2;
                case "好评短信": return 3;
                case "营销短信": return 4;
                case "延迟发货短信": return 5;
                case "指定号码发送": return 6;
                case "下单提醒": return 7;
                // Unknown names and null fall here; a name must match exactly, spaces included.
                default: return 0;
            }
        }




    }
}
