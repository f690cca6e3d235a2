// TextHelper: the masking of a receiver's name and numbers in the order list (the export calls it as an extension);
// no part of this tool holds it, written after the other order tools' private copies of ReplaceWithSpecialChar (parts 103, 104).
namespace jalrero.IxvonexOrderPrint.Common
{
    public static class TextHelper
    {
        /// <summary>
        /// 转换特殊字符*：保留前 startLen 个与后 endLen 个字符，中间换成 specialChar；已含*的不再转换
        /// </summary>
        public static string ReplaceWithSpecialChar(this string value, int startLen, int endLen, char specialChar)
        {
            if (string.IsNullOrEmpty(value) || value.Contains("*") || value.Length <= 1)
            {
                return value;
            }
            int len = value.Length - startLen - endLen;
            if (len <= 0)
            {
                return value;
            }
            return value.Substring(0, startLen) + new string(specialChar, len) + value.Substring(startLen + len);
        }
    }
}
