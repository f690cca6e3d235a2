/*
 * Maps the SKU attribute add response, reading a result element whose child elements, also named
 * result, each become one VSkuAttrList in attrList.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PelleVio.Domain.Sku;

namespace PelleVio.Response.Sku
{
    /// <summary>
    /// 添加SKU规格属性
    /// </summary>
    public class VSkuAttrAddResponse : VResponse
    {

        private IList<VSkuAttrList> attrLists;

        /// <summary>
        /// 属性id
        /// </summary>
        [XmlArrayItem("result")]
        [XmlArray("result")]
        public IList<VSkuAttrList> attrList
        {
            get { return this.attrLists; }
            set { this.attrLists = value; }
        }

    }
}
