/*
 * Enumerations for picture transfer mode, copy or move, and image kind.
 */
namespace Renrafen.Tool.ComModule.Commom
{
    public enum TransPictureType
    {
        CopyPicture = 0,
        MovePicture = 1
    }

    public enum ImageType
    {
        ProductMainPic = 0,
        PrdTmpMainPic = 1
    }
}
