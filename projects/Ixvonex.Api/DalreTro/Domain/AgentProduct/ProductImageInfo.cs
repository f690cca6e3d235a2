/*
 * Wraps the image list held in ProductInfo.Image; each repeated images element becomes one string
 * in Images.
 */
using Ixvonex.Api;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// ProductImageInfo Data Structure.
    /// </summary>
    [Serializable]
    public class ProductImageInfo : IxvonexObject
    {
        [XmlElement("images")]
        public List<string> Images { get; set; }
    }
}
