using System.Collections.Generic;
using System.IO;
using AmazonSDK.DTO;
using AmazonSDK.Request;
using AmazonSDK.Request.OrderSendGoods;

namespace AmazonSDK.Biz
{
    /// <summary>
    /// 生成发货（OrderFulfillment）Feed 的 XML，每个订单一条消息。
    /// </summary>
    public class GetOrderFulfillmentStreamBiz : GetBaseStreamBiz
    {
        public Stream GetOrderFulfillmentXmlData(List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList)
        {
            AmazonEnvelope amazonEnvelope = new AmazonEnvelope();
            Header header = new Header();
            header.DocumentVersion = "1.01";
            header.MerchantIdentifier = "ListingsContentHandler";
            amazonEnvelope.Header = header;
            amazonEnvelope.MessageType = "OrderFulfillment";
            List<Message> messageList = new List<Message>();
            for (int i = 0; i < uploadOfOrderDTOList.Count; i++)
            {
                Message message = new Message();
                message.MessageID = (i + 1).ToString();
                message.OperationType = MessagesMessageOperationType.Update;
                message.OrderFulfillment = GetOrderFulfillment(uploadOfOrderDTOList[i]);
                messageList.Add(message);
            }
            amazonEnvelope.Messages = messageList;
            return GetXml(amazonEnvelope);
        }

        /// <summary>
        /// 有物流渠道 code 时作为承运商代码，否则写物流渠道名称；商品列表为空时不写商品（整单发货）。
        /// </summary>
        private OrderFulfillment GetOrderFulfillment(AmazonApiUploadOfOrderDTO dto)
        {
            OrderFulfillment fulfillment = new OrderFulfillment();
            fulfillment.AmazonOrderID = dto.OrderCode;
            fulfillment.FulfillmentDate = dto.DeliveryTime;
            fulfillment.FulfillmentData = new OrderFulfillmentFulfillmentData();
            if (!string.IsNullOrEmpty(dto.LogisticsCode))
            {
                fulfillment.FulfillmentData.CarrierCode = dto.LogisticsCode;
            }
            else
            {
                fulfillment.FulfillmentData.CarrierName = dto.LogisticsName;
            }
            fulfillment.FulfillmentData.ShipperTrackingNumber = dto.LogisticsNo;
            if (dto.orderItemList != null && dto.orderItemList.Count > 0)
            {
                List<OrderFulfillmentItem> items = new List<OrderFulfillmentItem>();
                foreach (OrderItemDTO orderItem in dto.orderItemList)
                {
                    items.Add(new OrderFulfillmentItem { AmazonOrderItemCode = orderItem.OrderItemId, Quantity = orderItem.nums });
                }
                fulfillment.Item = items.ToArray();
            }
            return fulfillment;
        }
    }

    /// <summary>
    /// 生成发票确认（InvoiceConfirmation）Feed 的 XML，每个订单一条消息。
    /// </summary>
    public class GetInvoiceConfirmationStreamBiz : GetBaseStreamBiz
    {
        public Stream GetInvoiceConfirmationXmlData(List<AmazonApiUploadOfOrderDTO> uploadOfOrderDTOList)
        {
            AmazonEnvelope amazonEnvelope = new AmazonEnvelope();
            Header header = new Header();
            header.DocumentVersion = "1.01";
            header.MerchantIdentifier = "ListingsContentHandler";
            amazonEnvelope.Header = header;
            amazonEnvelope.MessageType = "InvoiceConfirmation";
            List<Message> messageList = new List<Message>();
            for (int i = 0; i < uploadOfOrderDTOList.Count; i++)
            {
                Message message = new Message();
                message.MessageID = (i + 1).ToString();
                message.OperationType = MessagesMessageOperationType.Update;
                message.InvoiceConfirmation = GetInvoiceConfirmation(uploadOfOrderDTOList[i]);
                messageList.Add(message);
            }
            amazonEnvelope.Messages = messageList;
            return GetXml(amazonEnvelope);
        }

        /// <summary>
        /// 发票随货寄出：寄出时间取发货时间，确认数量取各订单商品的数量。
        /// </summary>
        private InvoiceConfirmation GetInvoiceConfirmation(AmazonApiUploadOfOrderDTO dto)
        {
            InvoiceConfirmation confirmation = new InvoiceConfirmation();
            confirmation.AmazonOrderID = dto.OrderCode;
            confirmation.InvoiceSentDate = dto.DeliveryTime;
            if (dto.orderItemList != null && dto.orderItemList.Count > 0)
            {
                List<InvoiceConfirmationItem> items = new List<InvoiceConfirmationItem>();
                foreach (OrderItemDTO orderItem in dto.orderItemList)
                {
                    items.Add(new InvoiceConfirmationItem { AmazonOrderItemCode = orderItem.OrderItemId, QuantityConfirmed = orderItem.nums });
                }
                confirmation.Item = items.ToArray();
            }
            return confirmation;
        }
    }
}
