/*
 * Two image kinds, ProductMainPic and PrdTmpMainPic, that callers pass to choose between them.
 */
namespace Renrafen.Tool.ComModule.Commom
{
    public enum ImageType
    {
        ProductMainPic,
        PrdTmpMainPic,
    }
}
