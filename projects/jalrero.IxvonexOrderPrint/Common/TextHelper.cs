// TextHelper: the masking of a receiver's name and numbers in the order list (the export calls it as an extension), and the cutting of a
// list into blocks (ShipTmpAndLogisticNoPresenter asks for mergeable orders 100 at a time); no part of this tool holds it, written after the
// other order tools' private copies of ReplaceWithSpecialChar (parts 103, 104) and the C2M tool's GetBlockList (part 156).
using System.Collections.Generic;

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
    
        /// <summary>
        /// 把列表按 blockSize（最小 20）分块；不足一块时返回原列表
        /// </summary>
        public static IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            blockSize = (blockSize < 20) ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }
            IList<IList<T>> blockList = new List<IList<T>>();
            List<T> l = new List<T>();
            for (int i = 0; i < list.Count; i++)
            {
                l.Add(list[i]);
                if (l.Count == blockSize || i == list.Count - 1)
                {
                    blockList.Add(l);
                    l = new List<T>();
                }
            }
            return blockList;
        }
    }
}
