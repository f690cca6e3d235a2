/*
 * Builds an Inventory feed. Each SpInventoryDTO becomes one Update message inside an
 * AmazonEnvelope, and the envelope is handed to the inherited GetXml, which produces the stream to
 * upload.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using AmazonSDK.Request;
using AmazonSDK.DTO;

namespace AmazonSDK.Biz
{
    public class GetInventoryStreamBiz : GetBaseStreamBiz
    {
        public Stream GetInventoryXmlData(List<SpInventoryDTO> spInventoryDTOList)
        {
            AmazonEnvelope amazonEnelope = new AmazonEnvelope();
            Header header = new Header();
            // The header values are fixed and do not depend on the token.
            header.DocumentVersion = "1.01"; ;
            header.MerchantIdentifier = "ListingsContentHandler";
            amazonEnelope.Header = header;
            amazonEnelope.MessageType = "Inventory";
            List<Message> messagetList = new List<Message>();
            for (int i = 0; i < spInventoryDTOList.Count; i++)
            {
                Message message = new Message();
                // Message IDs are 1-based positions in the list: three DTOs give "1", "2" and "3".
                // An empty list yields an envelope with no messages.
                message.MessageID = (i + 1).ToString();
                message.OperationType = MessagesMessageOperationType.Update;
                message.Inventory = GetInventory(spInventoryDTOList[i]);
                messagetList.Add(message);
            }
            amazonEnelope.Messages = messagetList;

            return GetXml(amazonEnelope);
        }

        private Inventory GetInventory(SpInventoryDTO spInventoryDTO)
        {
            Inventory inventory = new Inventory();
            inventory.SKU = spInventoryDTO.Sku;
            // Item first takes the quantity; the AMAZON_CN branch below replaces it.
            inventory.Item = spInventoryDTO.Nums;
           

            
            inventory.FulfillmentCenterID = spInventoryDTO.Fulfillment;
            // XmlSerializer writes an optional value-type element only when its Specified flag is
            // true, so this flag makes SwitchFulfillmentTo appear.
            inventory.SwitchFulfillmentToSpecified = true;

            // Both branches switch fulfillment to AFN; only AMAZON_CN swaps the quantity for the
            // FulfillmentNetwork lookup value.
            if (inventory.FulfillmentCenterID == "AMAZON_CN")
            {
                inventory.SwitchFulfillmentTo = InventorySwitchFulfillmentTo.AFN;
                inventory.Item = InventoryLookup.FulfillmentNetwork;
            }
            else
            {
                inventory.SwitchFulfillmentTo = InventorySwitchFulfillmentTo.AFN;

                //用来设置在未来时间    只有  卖家  自行  配送 模式下    才有
                if (spInventoryDTO.RestockDate != default(System.DateTime))
                {
                    // This runs only when RestockDate is not default(DateTime).
                    inventory.RestockDate = spInventoryDTO.RestockDate.ToUniversalTime().ToLocalTime();
                    // Without this flag XmlSerializer would leave RestockDate out of the XML.
                    inventory.RestockDateSpecified = true;
                }



            }


            return inventory;
        }
    }
}
