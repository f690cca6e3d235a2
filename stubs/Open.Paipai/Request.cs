// Stand-in for the Paipai open-platform client SDK (Open.Paipai): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Open.Paipai.Request
{
    /// <summary>BuyerSearchItemListRequest</summary>
    public class BuyerSearchItemListRequest
    {
    }

    /// <summary>CreatePaiPaiAlbumDirRequest</summary>
    public class CreatePaiPaiAlbumDirRequest
    {
        /// <summary>上级目录路径</summary>
        public string Path { get; set; }

        /// <summary>新目录名</summary>
        public string NewDirName { get; set; }
    }

    /// <summary>DealDetailRequest</summary>
    public class DealDetailRequest
    {
        /// <summary>构造：卖家QQ号、订单编号、是否带商品列表（1 带）</summary>
        public DealDetailRequest(long sellerUin, string dealCode, int listItem)
        {
            this.SellerUin = sellerUin;
            this.DealCode = dealCode;
            this.ListItem = listItem;
        }

        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }

        /// <summary>订单编号</summary>
        public string DealCode { get; set; }

        /// <summary>是否带商品列表（1 带）</summary>
        public int ListItem { get; set; }
    }

    /// <summary>EvaluateDealRequest</summary>
    public class EvaluateDealRequest
    {
        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }

        /// <summary>订单编号</summary>
        public string DealList { get; set; }

        /// <summary>评价等级</summary>
        public long EvalLevel { get; set; }

        /// <summary>评价内容</summary>
        public string EvalContent { get; set; }

        /// <summary>回复内容</summary>
        public string ReplyContent { get; set; }
    }

    /// <summary>FindSpuListBySpuInfoRequest</summary>
    public class FindSpuListBySpuInfoRequest
    {
    }

    /// <summary>FreightListRequest</summary>
    public class FreightListRequest
    {
        /// <summary>构造</summary>
        public FreightListRequest(long sellerUin)
        {
            this.SellerUin = sellerUin;
        }

        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }
    }

    /// <summary>GetAlbumNumByPathRequest</summary>
    public class GetAlbumNumByPathRequest
    {
        /// <summary>目录路径</summary>
        public string Path { get; set; }
    }

    /// <summary>GetDealRefundDetailInfoRequest</summary>
    public class GetDealRefundDetailInfoRequest
    {
        /// <summary>卖家QQ号</summary>
        public long UserUin { get; set; }
    }

    /// <summary>GetItemRequest</summary>
    public class GetItemRequest
    {
        /// <summary>构造</summary>
        public GetItemRequest()
        {
        }

        /// <summary>构造</summary>
        public GetItemRequest(GetItemDTO dto)
        {
            this.DTO = dto;
        }

        /// <summary>商品编码</summary>
        public string ItemCode { get; set; }

        /// <summary>请求参数</summary>
        public GetItemDTO DTO { get; set; }
    }

    /// <summary>获取商品参数：商品编码，是否要描述、解析后的属性、扩展信息（1 要）</summary>
    public class GetItemDTO
    {
        public string ItemCode { get; set; }
        public int NeedDetailInfo { get; set; }
        public int NeedParseAttr { get; set; }
        public int NeedExtendInfo { get; set; }
    }

    /// <summary>GetPaiPaiALbumInfoRequest</summary>
    public class GetPaiPaiALbumInfoRequest
    {
    }

    /// <summary>GetPaiPaiAlbumListRequest</summary>
    public class GetPaiPaiAlbumListRequest
    {
        /// <summary>Path</summary>
        public object Path { get; set; }

        /// <summary>内容类型：1 图片</summary>
        public int ContentType { get; set; }
    }

    /// <summary>GetShopInfoRequest</summary>
    public class GetShopInfoRequest
    {
        /// <summary>构造</summary>
        public GetShopInfoRequest(long sellerUin)
        {
            this.SellerUin = sellerUin;
        }

        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }
    }

    /// <summary>GetSpuRequest</summary>
    public class GetSpuRequest
    {
    }

    /// <summary>GetSubscribeListRequest</summary>
    public class GetSubscribeListRequest
    {
        /// <summary>应用ID</summary>
        public int AppId { get; set; }

        /// <summary>卖家QQ号</summary>
        public long UserUin { get; set; }
    }

    /// <summary>GetUserDetailInfoRequest</summary>
    public class GetUserDetailInfoRequest
    {
    }

    /// <summary>GetWuliuAddressRequest</summary>
    public class GetWuliuAddressRequest
    {
        /// <summary>构造：卖家QQ号（调用时以网店的卖家QQ号代替）</summary>
        public GetWuliuAddressRequest(string userUin)
        {
            this.UserUin = userUin;
        }

        /// <summary>卖家QQ号</summary>
        public string UserUin { get; set; }
    }

    /// <summary>ModifySellerNoteRequest</summary>
    public class ModifySellerNoteRequest
    {
        /// <summary>构造：卖家QQ号、订单编号、备注、备注颜色（RED、YELLOW、GREEN、BLUE、PINK，空为无）</summary>
        public ModifySellerNoteRequest(long sellerUin, string dealCode, string dealNote, string dealNoteType)
        {
            this.SellerUin = sellerUin;
            this.DealCode = dealCode;
            this.DealNote = dealNote;
            this.DealNoteType = dealNoteType;
        }

        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }

        /// <summary>订单编号</summary>
        public string DealCode { get; set; }

        /// <summary>备注</summary>
        public string DealNote { get; set; }

        /// <summary>备注颜色</summary>
        public string DealNoteType { get; set; }
    }

    /// <summary>ReceiverAddressListRequest</summary>
    public class ReceiverAddressListRequest
    {
    }

    /// <summary>SellerConsignDealItemRequest</summary>
    public class SellerConsignDealItemRequest
    {
        /// <summary>构造：卖家QQ号、订单编号、物流公司名（"NO" 为无需物流）、运单号、到货天数</summary>
        public SellerConsignDealItemRequest(long sellerUin, string dealCode, string logisticsName, string logisticsCode, long arriveDays)
        {
            this.SellerUin = sellerUin;
            this.DealCode = dealCode;
            this.LogisticsName = logisticsName;
            this.LogisticsCode = logisticsCode;
            this.ArriveDays = arriveDays;
        }

        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }

        /// <summary>订单编号</summary>
        public string DealCode { get; set; }

        /// <summary>物流公司名</summary>
        public string LogisticsName { get; set; }

        /// <summary>运单号</summary>
        public string LogisticsCode { get; set; }

        /// <summary>到货天数</summary>
        public long ArriveDays { get; set; }
    }

    /// <summary>SellerGetLeaveWordFromDealRequest</summary>
    public class SellerGetLeaveWordFromDealRequest
    {
        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }
    }

    /// <summary>SellerSearchDealListRequest</summary>
    public class SellerSearchDealListRequest
    {
        /// <summary>构造：页码、每页条数、买家QQ号、订单编号、订单状态、评价状态、卖家QQ号、时间类型（CREATE/UPDATE）、起止时间、是否带商品列表；null 为不限</summary>
        public SellerSearchDealListRequest(int? pageIndex, int? pageSize, long? buyerUin, string dealCode, string dealState, string dealRateState,
            long? sellerUin, string timeType, string timeBegin, string timeEnd, int? listItem)
        {
            this.PageIndex = pageIndex;
            this.PageSize = pageSize;
            this.BuyerUin = buyerUin;
            this.DealCode = dealCode;
            this.DealState = dealState;
            this.DealRateState = dealRateState;
            this.SellerUin = sellerUin ?? 0;
            this.TimeType = timeType;
            this.TimeBegin = timeBegin;
            this.TimeEnd = timeEnd;
            this.ListItem = listItem;
        }

        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }

        public int? PageIndex { get; set; }
        public int? PageSize { get; set; }
        public long? BuyerUin { get; set; }
        public string DealCode { get; set; }
        public string DealState { get; set; }
        public string DealRateState { get; set; }
        public string TimeType { get; set; }
        public string TimeBegin { get; set; }
        public string TimeEnd { get; set; }
        public int? ListItem { get; set; }
    }

    /// <summary>SellerSearchItemListRequest</summary>
    public class SellerSearchItemListRequest
    {
        /// <summary>构造</summary>
        public SellerSearchItemListRequest(SellerSearchItemListDTO dto)
        {
            this.DTO = dto;
        }

        /// <summary>请求参数</summary>
        public SellerSearchItemListDTO DTO { get; set; }
    }

    /// <summary>ShopCategoryListRequest</summary>
    public class ShopCategoryListRequest
    {
        /// <summary>构造</summary>
        public ShopCategoryListRequest(long sellerUin)
        {
            this.SellerUin = sellerUin;
        }

        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }
    }

    /// <summary>UploadAddItemRequest</summary>
    public class UploadAddItemRequest
    {
        /// <summary>构造</summary>
        public UploadAddItemRequest(AddItemInfoDTO dto)
        {
            this.DTO = dto;
        }

        /// <summary>请求参数</summary>
        public AddItemInfoDTO DTO { get; set; }
    }

    /// <summary>UploadEditItemContentRequest</summary>
    public class UploadEditItemContentRequest
    {
        /// <summary>构造</summary>
        public UploadEditItemContentRequest(EditItemContentDTO dto)
        {
            this.DTO = dto;
        }

        /// <summary>请求参数</summary>
        public EditItemContentDTO DTO { get; set; }
    }

    /// <summary>UploadEditItemPicRequest</summary>
    public class UploadEditItemPicRequest
    {
        /// <summary>构造</summary>
        public UploadEditItemPicRequest(EditItemPicDTO dto)
        {
            this.DTO = dto;
        }

        /// <summary>请求参数</summary>
        public EditItemPicDTO DTO { get; set; }
    }

    /// <summary>UploadEditItemRequest</summary>
    public class UploadEditItemRequest
    {
        /// <summary>构造</summary>
        public UploadEditItemRequest(EditItemInfoDTO dto)
        {
            this.DTO = dto;
        }

        /// <summary>请求参数</summary>
        public EditItemInfoDTO DTO { get; set; }
    }

    /// <summary>UploadEditItemStateRequest</summary>
    public class UploadEditItemStateRequest
    {
        /// <summary>构造</summary>
        public UploadEditItemStateRequest(EditItemStateDTO dto)
        {
            this.DTO = dto;
        }

        /// <summary>请求参数</summary>
        public EditItemStateDTO DTO { get; set; }
    }

    /// <summary>EditItemStateDTO</summary>
    public class EditItemStateDTO
    {
        /// <summary>ItemCode</summary>
        public string ItemCode { get; set; }

        /// <summary>ItemState</summary>
        public string ItemState { get; set; }

        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }
    }

    /// <summary>UploadEditItemStockRequest</summary>
    public class UploadEditItemStockRequest
    {
        /// <summary>构造</summary>
        public UploadEditItemStockRequest(EditItemStockDTO dto)
        {
            this.DTO = dto;
        }

        /// <summary>请求参数</summary>
        public EditItemStockDTO DTO { get; set; }
    }

    /// <summary>UploadItemStockImageRequest</summary>
    public class UploadItemStockImageRequest
    {
        /// <summary>构造</summary>
        public UploadItemStockImageRequest(DTO.UploadItemStockImageDTO dto)
        {
            this.DTO = dto;
        }

        /// <summary>请求参数</summary>
        public DTO.UploadItemStockImageDTO DTO { get; set; }
    }

    /// <summary>UploadPaiPaiAlbumImageRequest</summary>
    public class UploadPaiPaiAlbumImageRequest
    {
        /// <summary>构造：目录路径、图片文件名、图片内容</summary>
        public UploadPaiPaiAlbumImageRequest(string path, string fileName, byte[] data)
        {
            this.Path = path;
            this.FileName = fileName;
            this.Data = data;
        }

        /// <summary>目录路径</summary>
        public string Path { get; set; }

        /// <summary>图片文件名</summary>
        public string FileName { get; set; }

        /// <summary>图片内容</summary>
        public byte[] Data { get; set; }
    }

    /// <summary>发布商品参数</summary>
    public class AddItemInfoDTO
    {
        public string Attr2 { get; set; }
        public int AutoReload { get; set; }
        public int BuyLimit { get; set; }
        public string CategoryId { get; set; }
        public long CityId { get; set; }
        public long? ClassId { get; set; }
        public string CountryId { get; set; }
        public long EmsPrice { get; set; }
        public long ExpressPrice { get; set; }
        public long FreightId { get; set; }
        public int Guarantee7Days { get; set; }
        public int InvoiceItem { get; set; }
        public string ItemLocalCode { get; set; }
        public string ItemName { get; set; }
        public long MailPrice { get; set; }
        public long ProvinceId { get; set; }
        public int SecondHandItem { get; set; }
        public int SellerPayFreight { get; set; }
        public IList<string> StockInfo { get; set; }
        public IList<StockInfoDTO> StockJsonList { get; set; }
        public string Theme { get; set; }
        public int ValidDuration { get; set; }
        public int WarrantyItem { get; set; }
        public int WindowItem { get; set; }
        public string Attr { get; set; }
        public string DetailInfo { get; set; }
        public string ItemState { get; set; }
        public string SaleTime { get; set; }
        public string SellType { get; set; }
        public int VirtualItem { get; set; }
        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }
    }

    /// <summary>修改商品参数</summary>
    public class EditItemInfoDTO
    {
        public string Attr2 { get; set; }
        public int AutoReload { get; set; }
        public int BuyLimit { get; set; }
        public string CategoryId { get; set; }
        public long CityId { get; set; }
        public long? ClassId { get; set; }
        public string CountryId { get; set; }
        public long EmsPrice { get; set; }
        public long ExpressPrice { get; set; }
        public long FreightId { get; set; }
        public int Guarantee7Days { get; set; }
        public int InvoiceItem { get; set; }
        public string ItemLocalCode { get; set; }
        public string ItemName { get; set; }
        public long MailPrice { get; set; }
        public long ProvinceId { get; set; }
        public int SecondHandItem { get; set; }
        public int SellerPayFreight { get; set; }
        public IList<string> StockInfo { get; set; }
        public IList<StockInfoDTO> StockJsonList { get; set; }
        public string Theme { get; set; }
        public int ValidDuration { get; set; }
        public int WarrantyItem { get; set; }
        public int WindowItem { get; set; }
        public string ItemCode { get; set; }
        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }
    }

    /// <summary>修改库存参数</summary>
    public class EditItemStockDTO
    {
        public string ItemCode { get; set; }
        public string StockAttr { get; set; }
        public int StockCount { get; set; }
        public int StockPrice { get; set; }
        public string StockRemark { get; set; }
        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }
    }

    /// <summary>修改商品描述参数</summary>
    public class EditItemContentDTO
    {
        public string DetailInfo { get; set; }
        public string ItemCode { get; set; }
        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }
    }

    /// <summary>修改商品图片参数</summary>
    public class EditItemPicDTO
    {
        public int Index { get; set; }
        public string ItemCode { get; set; }
        public byte[] Pic { get; set; }
        public string PicName { get; set; }
        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }
    }

    /// <summary>卖家商品列表查询参数</summary>
    public class SellerSearchItemListDTO
    {
        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }

        /// <summary>页码，从1开始</summary>
        public int PageIndex { get; set; }

        /// <summary>每页条数</summary>
        public int PageSize { get; set; }

        /// <summary>商品状态（查询码）</summary>
        public int? ItemState { get; set; }
    }

    /// <summary>调用凭证：应用授权ID、卖家QQ号、卖家授权码</summary>
    public class PaiPaiToken
    {
        /// <summary>应用授权ID</summary>
        public string AppOAuthID { get; set; }

        /// <summary>卖家QQ号</summary>
        public string Uin { get; set; }

        /// <summary>卖家授权码</summary>
        public string AccessToken { get; set; }

        /// <summary>由“appOAuthID=..&amp;uin=..&amp;accessToken=..”形式的凭证串得到凭证</summary>
        public static implicit operator PaiPaiToken(string token)
        {
            var result = new PaiPaiToken();
            foreach (string pair in (token ?? string.Empty).Split('&'))
            {
                int eq = pair.IndexOf('=');
                string name = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1));
                if (string.Equals(name, "appOAuthID", StringComparison.OrdinalIgnoreCase))
                {
                    result.AppOAuthID = value;
                }
                else if (string.Equals(name, "uin", StringComparison.OrdinalIgnoreCase))
                {
                    result.Uin = value;
                }
                else if (string.Equals(name, "accessToken", StringComparison.OrdinalIgnoreCase))
                {
                    result.AccessToken = value;
                }
            }
            return result;
        }
    }
}
