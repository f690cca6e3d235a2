/*
 * Produces feed XML streams. GetBaseStreamBiz serializes an AmazonEnvelope with XmlSerializer and
 * then, when the result has an AmazonEnvelope/Messages element, moves each Message out of that
 * wrapper and directly under the envelope root. GetRelationshipStreamBiz fills an envelope of
 * Relationship messages, one per DTO, and hands it to that shared step.
 */
using AmazonSDK.DTO;
using AmazonSDK.Request;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using System.Xml;

namespace AmazonSDK.Biz
{
    public class GetBaseStreamBiz
    {
        /// <summary>
        /// Serializes to memory and rewinds so the whole document can be reloaded as an
        /// XmlDocument. The returned stream is a fresh MemoryStream positioned at 0.
        /// </summary>
        protected Stream GetXml(AmazonEnvelope amazonEnvelope)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(AmazonEnvelope));
            MemoryStream InputStream = new MemoryStream();
            serializer.Serialize(InputStream, amazonEnvelope);
            InputStream.Seek(0, SeekOrigin.Begin);

            byte[] data = new byte[InputStream.Length];
            InputStream.Read(data, 0, data.Length);
            Stream UploadData = new MemoryStream(data);
            if (UploadData != null)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(UploadData);
                // The path has no namespace prefix, so it matches only an un-namespaced Messages
                // element. When nothing matches, the document is returned unchanged.
                XmlNode node = doc.SelectSingleNode("AmazonEnvelope/Messages");
                if (node != null)
                {
                    XmlNodeList messageNodeList = node.SelectNodes("Message");
                    if (node.ParentNode != null && messageNodeList != null && messageNodeList.Count > 0)
                    {
                        foreach (XmlNode tempNode in messageNodeList)
                        {
                            // AppendChild moves each Message to the end of the root, after Header
                            // and MessageType.
                            node.ParentNode.AppendChild(tempNode);
                        }
                        // Drops the now-empty wrapper, leaving the Message elements as direct
                        // children of AmazonEnvelope.
                        node.ParentNode.RemoveChild(node);
                    }
                }
                byte[] dataArry = Encoding.UTF8.GetBytes(doc.InnerXml);
                Stream uploadDataNew = new MemoryStream(dataArry);

                return uploadDataNew;
            }
            else
            {
                return null;
            }
        }
    }

    public class GetRelationshipStreamBiz : GetBaseStreamBiz
    {
        /// <summary>
        /// Builds one Update message per DTO, in list order. An empty list yields an envelope with
        /// no messages.
        /// </summary>
        public Stream GetRelationshipXmlData(List<SpRelationshipDTO> spRelationshipDTOList)
        {
            AmazonEnvelope amazonEnvelope = new AmazonEnvelope();
            Header header = new Header();
            header.DocumentVersion = "1.01";
            header.MerchantIdentifier = "ListingsContentHandler";
            amazonEnvelope.Header = header;
            amazonEnvelope.MessageType = "Relationship";
            List<Message> messageList = new List<Message>();
            for (int i = 0; i < spRelationshipDTOList.Count; i++)
            {
                Message message = new Message();
                // IDs are 1-based positions: three DTOs give "1", "2" and "3".
                message.MessageID = (i + 1).ToString();
                message.OperationType = MessagesMessageOperationType.Update;
                message.Relationship = GetRelationship(spRelationshipDTOList[i]);
                messageList.Add(message);
            }
            amazonEnvelope.Messages = messageList;
            return GetXml(amazonEnvelope);
        }

        /// <summary>
        /// Makes the DTO's Sku the parent and lists each child SKU as a Variation relation, in
        /// order.
        /// </summary>
        private Relationship GetRelationship(SpRelationshipDTO spRelationshipDTO)
        {
            Relationship relationship = new Relationship();
            relationship.ParentSKU = spRelationshipDTO.Sku;
            RelationshipRelation[] relationList = null;
            if (spRelationshipDTO.ChildSkuList.Count > 0)
            {
                relationList = new RelationshipRelation[spRelationshipDTO.ChildSkuList.Count];
                for (int i = 0; i < spRelationshipDTO.ChildSkuList.Count; i++)
                {
                    RelationshipRelation relation = new RelationshipRelation();
                    relation.SKU = spRelationshipDTO.ChildSkuList[i];
                    relation.Type = RelationshipRelationType.Variation;
                    relationList.SetValue(relation, i);
                }
            }
            // Relation stays null when there are no child SKUs, so no Relation entries are
            // emitted.
            relationship.Relation = relationList;
            return relationship;
        }
    }
}
