/*
 * Supplies an ascending PicIndex ordering for PictureInfo items, usable wherever a sort takes an
 * IComparer, such as List.Sort.
 */
namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    using Renrafen.Tool.ComModule.Item.ViewEntity;
    using System.Collections.Generic;

    public class ComparerPicIndexForList : IComparer<PictureInfo>
    {
        public int Compare(PictureInfo x, PictureInfo y)
        {
            // Returns only 1, 0 or -1, so PicIndex 3 against 5 yields -1 and 3 sorts first.
            if (x.PicIndex > y.PicIndex)
            {
                return 1;
            }
            else if (x.PicIndex == y.PicIndex)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
    }
}
