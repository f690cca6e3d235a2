using Ixvonex.Api.Response;
using Ixvonex.Api.Request;
using Renrafen.ToolBox.Tool.SysAPI;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Root of the Ixvonex API. Item and Order are settable, so they can be swapped per instance.
    /// </summary>
    public interface IAPIIxvonex
    {
        IAPIIxvonexItem Item { get; set; }
        IAPIIxvonexOrder Order { get; set; }

        OfferGetResponse GetOffer(OfferGetRequest request, int shopid);
        /// <summary>
        /// Takes the whole shop entity rather than an id, unlike the other calls here.
        /// </summary>
        CompanyGetResponse GetCompany(CompanyGetRequest request, Sys_shop shop);
    }
}
