/*
 * Operation codes run from 0 to 5, then Finished is 9, so values 6 to 8 have no name.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    public enum OpreationEnum
    {
        DownloadDescPic = 0,
        AddWaterMark = 1,
        RemoveWaterMark = 2,
        PicAntiTheft = 3,
        SinaBlogEscape = 4,
        NameRestore = 5,
        Finished = 9
    }
}
