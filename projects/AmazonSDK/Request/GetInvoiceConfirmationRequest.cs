/*
 * Builds an MWS SubmitFeedRequest that uploads invoice confirmation data for a list of orders. It
 * takes the merchant and marketplace from the token and gets the XML feed stream from
 * GetInvoiceConfirmationStreamBiz.
 */
using MarketplaceWebService.Model;
using AmazonSDK.DTO;

namespace AmazonSDK.Request
{
	/// <summary>
	/// 订单Invoice信息确认请求
	/// </summary>
	public class GetInvoiceConfirmationRequest
	{
		/// <summary>
		/// 获取订单Invoice确认Feed请求信息
		/// </summary>
		/// <param name="token">token信息</param>
		/// <param name="uploadOfOrderDTOList">订单上传信息</param>
		/// <returns>订单Invoice确认Feed请求信息</returns>
		public SubmitFeedRequest InvoiceConfirmationRequest (AmazonToken token, System.Collections.Generic.List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList)
		{
			AmazonSDK.Biz.GetInvoiceConfirmationStreamBiz getInvoiceConfirmationStream = new AmazonSDK.Biz.GetInvoiceConfirmationStreamBiz ();
			SubmitFeedRequest invoiceConfirmationRequest = new SubmitFeedRequest ();
			invoiceConfirmationRequest.Merchant = token.MerchantId;
			invoiceConfirmationRequest.Marketplace = token.MarketplaceId;
			invoiceConfirmationRequest.FeedContent = getInvoiceConfirmationStream.GetInvoiceConfirmationXmlData(uploadOfOrderDTOList);
			// Computing the MD5 reads the feed stream, so the next line sets Position back to 0 so
			// the upload starts from the stream's first byte rather than its end.
			invoiceConfirmationRequest.ContentMD5 = MarketplaceWebService.MarketplaceWebServiceClient.CalculateContentMD5 (invoiceConfirmationRequest.FeedContent);
			invoiceConfirmationRequest.FeedContent.Position = 0;
			invoiceConfirmationRequest.FeedType = "_POST_INVOICE_CONFIRMATION_DATA_";
			return invoiceConfirmationRequest;
		}
	}
}
