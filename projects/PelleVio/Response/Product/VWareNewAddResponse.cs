/*
 * Shapes the reply to adding a new product for XmlSerializer. VWareNewAddResponse exposes its
 * "result" element as VNewProductItem, which carries an item id and the added SKU ids.
 * VNewProductItem also holds a further nested "result" of type VNewProductItem2 with the same two
 * fields.
 */
using System.Xml.Serialization;

namespace PelleVio.Response.Product
{
    public class VWareNewAddResponse : VResponse
    {
        
        private VNewProductItem _productItem;
        
        [XmlElement("result")]
        public VNewProductItem ProductItem
        {
            get
            {
                return this._productItem;
            }
            set
            {
                this._productItem = value;
            }
        }
    }
    
    public class VNewProductItem
    {
        
        private string _itemId;
        
        private string[] _skuIds;
        
        private VNewProductItem2 _productItem2;
        
        [XmlElement("item_id")]
        public string itemId
        {
            get
            {
                return this._itemId;
            }
            set
            {
                this._itemId = value;
            }
        }
        
        /// <summary>
        /// Because XmlElement sits on an array, each repeated &lt;add_sku_ids&gt; element directly
        /// under the parent becomes one entry, with no wrapper element. For example, two such tags
        /// give a two-item array.
        /// </summary>
        [XmlElement("add_sku_ids")]
        public string[] skuIds
        {
            get
            {
                return this._skuIds;
            }
            set
            {
                this._skuIds = value;
            }
        }
        
        /// <summary>
        /// This uses the same tag name "result" as the outer element, so an item id and SKU ids can
        /// come from this level or one level deeper. Nothing here merges or compares the two sets.
        /// </summary>
        [XmlElement("result")]
        public VNewProductItem2 ProductItem2
        {
            get
            {
                return this._productItem2;
            }
            set
            {
                this._productItem2 = value;
            }
        }
    }
    
    public class VNewProductItem2
    {
        
        private string _itemId;
        
        private string[] _skuIds;
        
        [XmlElement("item_id")]
        public string itemId
        {
            get
            {
                return this._itemId;
            }
            set
            {
                this._itemId = value;
            }
        }
        
        [XmlElement("add_sku_ids")]
        public string[] skuIds
        {
            get
            {
                return this._skuIds;
            }
            set
            {
                this._skuIds = value;
            }
        }
    }
}
