/*
 * Chooses whether a picture transfer copies the picture or moves it.
 */
namespace Renrafen.Tool.ComModule.Commom
{
    public enum TransPictureType
    {
        CopyPicture,
        MovePicture,
    }

}
