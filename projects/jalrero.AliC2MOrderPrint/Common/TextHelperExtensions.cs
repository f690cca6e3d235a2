// TextHelperExtensions: the form in which the order list masks names and phone numbers (value.ReplaceWithSpecialChar(start, end)); the tool's
// TextHelper holds the masking as a plain static method, so this calls it with its '*'.
namespace jalrero.AliC2MOrderPrint.Common
{
    public static class TextHelperExtensions
    {
        public static string ReplaceWithSpecialChar(this string value, int startLen, int endLen)
        {
            return TextHelper.ReplaceWithSpecialChar(value, startLen, endLen, '*');
        }
    }
}
