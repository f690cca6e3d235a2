// IDownloadBaseService: the download service of this tool (DownloadOfBELTETRAOrderDetailService), after the Chuchujie tool's, with the members
// its ToolPresenter calls; no part of this tool holds it.
using jalrero.BELTETRAOrderPrint.DbEntity.ViewEntity;

namespace jalrero.BELTETRAOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        string ToolCode { get; set; }
    }
}
