/*
 * Maps a rating of 1 to 5 to a star label such as "3星". Any other value, including 0 or a negative
 * number, returns an empty string.
 */
using System;

namespace jalrero.DOUYINOrderPrint.DbEntity
{
    public class AppraiseLevelGetter
    {
        public static String GetAppraiseLevel(int level)
        {
            switch (level)
            {
                case 5: return "5星";
                case 4: return "4星";
                case 3: return "3星";
                case 2: return "2星";
                case 1: return "1星";
            }
            return "";
        }
    }
}
