/*
 * Declares two enums with fixed integer values: ImageType tells a product picture from a layout
 * template picture, and TransPictureType tags how a picture is copied, moved or downloaded and
 * which tool keeps it.
 */
namespace Renrafen.Tool.ComModule.Commom
{
    public enum ImageType
    {
        ProductMainPic = 0,        //商品图片
        PrdTmpMainPic = 1,         //版式图片
    }

    public enum TransPictureType
    {
        CopyPicture = 0,            //拷贝图片
        MovePicture = 1,            //移动图片
        ItemMainPic = 2,            //商品主图
        Item = 3,                   //商品图片
        item_pic = 4,               //商品主图（下载后存入工具图片目录）
        POST_PIC = 5,               //阿里巴巴商品的图片
        DEFAULT = 6,                //下载的商品图片
        Ixvonex = 7,                //下载的阿里巴巴商品图片
        PaipaiImage = 8,            //拍拍订单商品图片（下载后存入工具图片目录）
        PropPicture = 9,            //下载的商品图片（生成主图视频工具）
        Add = 10,                   //下载的商品图片（制作数据包工具）
        _600 = 11                   //下载的拍拍商品图片（批量修改工具）
    }
}
