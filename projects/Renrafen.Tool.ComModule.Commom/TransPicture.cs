using System.Drawing.Imaging;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 图片移动类型
    /// </summary>
    public enum TransPictureType
    {
        //Copy图片
        CopyPicture = 0,
        //Move图片
        MovePicture = 1,
    }

    /// <summary>
    /// 保存图片类型
    /// </summary>
    public enum ImageType
    {
        //产品主图
        ProductMainPic = 0,
        //模板主图
        PrdTmpMainPic = 1,
    }
}
