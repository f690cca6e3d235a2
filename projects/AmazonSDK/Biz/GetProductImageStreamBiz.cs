/*
 * Builds a product-image feed and returns it as an XML stream. GetProductImageXmlData puts one
 * Update message per image record into an envelope with a fixed header and message type, and uses
 * GetProductImage to turn each record into a ProductImage. It then passes the envelope to the
 * inherited GetXml for serialization. Records are handled in list order, and nothing is kept
 * between calls.
 */
using System.Collections.Generic;
using AmazonSDK.DTO;
using AmazonSDK.Request;

namespace AmazonSDK.Biz
{
    /// <summary>
    /// 图片数据
    /// </summary>
    public class GetProductImageStreamBiz : GetBaseStreamBiz
    {
        #region 获取图像xml数据
        /// <summary>
        /// 获取图像xml数据
        /// </summary>
        /// <param name="spProductImageDTOList"></param>
        /// <returns></returns>
        public System.IO.Stream GetProductImageXmlData(List<SpProductImageDTO> spProductImageDTOList)
        {
            var amazonEnvelope = new AmazonEnvelope();

            Header objAmazonEnvelopeHeader = new Header();

            // The header values are constants, so every feed built here carries the same document
            // version and merchant identifier whatever the records contain.
            objAmazonEnvelopeHeader.DocumentVersion = "1.01";
            objAmazonEnvelopeHeader.MerchantIdentifier = "ListingsContentHandler";
            amazonEnvelope.Header = objAmazonEnvelopeHeader;
            amazonEnvelope.MessageType = "ProductImage";
            List<Message> messageList = new List<Message>();



            // Messages keep the list order, and MessageID is the 1-based position, so three
            // records get IDs "1", "2" and "3". A null list throws on Count before any message is
            // built; an empty list yields an envelope with an empty message list.
            for (int i = 0; i < spProductImageDTOList.Count; i++)
            {
                Message objMessage = new Message();
                objMessage.MessageID = (i + 1).ToString();
                objMessage.OperationType = MessagesMessageOperationType.Update;
                objMessage.ProductImage = GetProductImage(spProductImageDTOList[i]);
                messageList.Add(objMessage);
            }

            amazonEnvelope.Messages = messageList;

            return GetXml(amazonEnvelope);
        }
        #endregion

        #region 图像
        /// <summary>
        /// 分析数据
        /// </summary>
        /// <param name="spProductImageDTO"></param>
        private ProductImage GetProductImage(SpProductImageDTO spProductImageDTO)
        {
            ProductImage objImg = new ProductImage();
            objImg.SKU = spProductImageDTO.Sku;

            // PicIndex picks the image slot: 1 is Main and 2 to 9 become PT1 to PT8, so index 4
            // gives PT3. Zero, negative numbers and anything above 9 match no case and leave
            // ImageType at whatever the new ProductImage starts with.
            if (spProductImageDTO.PicIndex > 0)
            {
                switch (spProductImageDTO.PicIndex)
                {
                    case 1:
                        {
                            objImg.ImageType = ProductImageImageType.Main;
                            break;
                        }
                    case 2:
                        {
                            objImg.ImageType = ProductImageImageType.PT1;
                            break;
                        }
                    case 3:
                        {
                            objImg.ImageType = ProductImageImageType.PT2;
                            break;
                        }
                    case 4:
                        {
                            objImg.ImageType = ProductImageImageType.PT3;
                            break;
                        }
                    case 5:
                        {
                            objImg.ImageType = ProductImageImageType.PT4;
                            break;
                        }
                    case 6:
                        {
                            objImg.ImageType = ProductImageImageType.PT5;
                            break;
                        }
                    case 7:
                        {
                            objImg.ImageType = ProductImageImageType.PT6;
                            break;
                        }
                    case 8:
                        {
                            objImg.ImageType = ProductImageImageType.PT7;
                            break;
                        }
                    case 9:
                        {
                            objImg.ImageType = ProductImageImageType.PT8;
                            break;
                        }
                }
            }

            // A null or empty Url leaves ImageLocation unassigned, so the image is still sent with
            // only its SKU and type.
            if (!string.IsNullOrEmpty(spProductImageDTO.Url))
            {
                objImg.ImageLocation = spProductImageDTO.Url;
            }

            return objImg;
        }
        #endregion
    }
}
