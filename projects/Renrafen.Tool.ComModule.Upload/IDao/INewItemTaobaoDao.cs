using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 淘宝新增商品相接口
    /// </summary>
    public interface INewItemTaobaoDao : Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 新增商品描述，相关属性，属性图片，销售信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        ItemAddResponse AddItem(ItemAddRequest request, int shopId);

        /// <summary>
        /// 新增商品主图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemImgUploadResponse AddPicture(ItemImgUploadRequest request, int shopId);
        /// <summary>
        /// 上传属性图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemPropimgUploadResponse AddPropImg(ItemPropimgUploadRequest request, int shopId);

        /// <summary>
        /// 编辑商品相关
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ItemUpdateResponse UpdateItem(ItemUpdateRequest request, int shopId);
    }
}
