/*
 * Describes an item-detail reply for XmlSerializer. The response's "result" element becomes
 * ItemResult, and that element's own inner "result" becomes VDescContent, so the content is read
 * from two nested elements with the same name.
 */
using System.Xml.Serialization;
using PelleVio.Domain.Desc;
namespace PelleVio.Response.Desc
{
    public class VGetItemDetailResponse : VResponse
    {
        
        private ItemResult _result;
        
        [XmlElement("result")]
        public ItemResult Result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
    }

    
    public class ItemResult
    {
        
        private VDescContent _productContent;
        
        [XmlElement("result")]
        public VDescContent ProductContent
        {
            get
            {
                return this._productContent;
            }
            set
            {
                this._productContent = value;
            }
        }
    }
}
