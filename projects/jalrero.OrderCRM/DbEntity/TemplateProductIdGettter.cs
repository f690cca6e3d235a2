/*
 * Maps a template selector, given either as an enum or as an integer type code, to one of two
 * fixed product id strings.
 */
using System;
using RenrafenCommonUtil;
using jalrero.OrderCRM.DbEntity;
using RenrafenCommonUtil.Data.FieldAttribute;

namespace jalrero.OrderCRM.DbEntity
{
    public static class TemplateProductIdGettter
    {
        public static String GetTemplateProductIdByEnum(TemplateProductIdEnum enumid)
        {
            switch (enumid)
            { 
                case TemplateProductIdEnum.绑定手机:
                    return "160820";
                case TemplateProductIdEnum.退换货审核:
                    return "160711";
                // Unknown enum values get the same id as the first case, not an error.
                default : return "160820";
            }
        }

        public static String GetTemplateProductIdByTemplateType(Int32 templateType)
        {
            // Types 1, 2, 3 and 5 share "160820", and 4 and 6 give "160711"; 0 or 7 fall to
            // default and also get "160820".
            switch (templateType) { 
                case 1:
                case 2:
                case 3:
                case 5:
                    return "160820";
                case 4:
                case 6:
                    return "160711";
                default: return "160820";
            }
        }
    }
}
