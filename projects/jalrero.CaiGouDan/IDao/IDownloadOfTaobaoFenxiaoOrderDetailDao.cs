// IDownloadOfTaobaoFenxiaoOrderDetailDao: the interface of this tool's DownloadOfTaobaoFenxiaoOrderDetailDao (no part holds it), written from its implementer's public members.
namespace jalrero.CaiGouDan.IDao
{
    public interface IDownloadOfTaobaoFenxiaoOrderDetailDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        void SaveOrderDetail(Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain purchaseOrder, int shopId, bool isCover);
        void SaveOrderDetail(Top.Api.Domain.DealerOrder dealerOrder, int shopId, bool isCover);
        void DownloadResponse(object dicOrder);
        string ToolCode { get; set; }
    }
}
