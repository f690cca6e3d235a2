using Renrafen.ToolBox.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 拍拍改名接口
    /// </summary>
    public interface IUpdateNamePaipaiDao : IDaoBase
    {
        /// <summary>
        /// 更新商品名称
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemResponse UpdateItemName(UploadEditItemRequest request, int shopId);
    }
}
