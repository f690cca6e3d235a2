/*
 * Holds one SKU record as a plain data object. Each public property wraps a private backing field
 * with no checks, and an XmlElement attribute gives it a snake_case element name for
 * XmlSerializer. The class derives from MObject and is marked Serializable. Ids, repertory and
 * status are typed long. Price, the two time values and the color and size labels stay strings, so
 * any parsing or formatting happens outside this class.
 */
namespace NORDANEX.Domain.Item
{

    using System;
    using System.Xml.Serialization;
    using Newtonsoft.Json;

    /// <remarks/>
    [Serializable()]
    public class ProductSku: MObject
    {

        /// <summary>
        /// Defaults to 0 until set; nothing here checks that it is positive or unique.
        /// </summary>
        private long skuIdField;

        /// <remarks/>
        [XmlElement("sku_id")]
        public long SkuId
        {
            get
            {
                return this.skuIdField;
            }
            set
            {
                this.skuIdField = value;
            }
        }

        /// <summary>
        /// Sits alongside ColorName and Color below, but the class never checks that the three
        /// agree.
        /// </summary>
        private long colorMetaIdField;

        /// <remarks/>
        [XmlElement("color_meta_id")]
        public long ColorMetaId
        {
            get
            {
                return this.colorMetaIdField;
            }
            set
            {
                this.colorMetaIdField = value;
            }
        }

        /// <summary>
        /// Sits alongside SizeName and Size in the same way, also with no consistency check.
        /// </summary>
        private long sizeMetaIdField;

        /// <remarks/>
        [XmlElement("size_meta_id")]
        public long SizeMetaId
        {
            get
            {
                return this.sizeMetaIdField;
            }
            set
            {
                this.sizeMetaIdField = value;
            }
        }

        /// <summary>
        /// Stored as text, so no rounding or number format is applied here; callers must parse it
        /// before any arithmetic.
        /// </summary>
        private string priceField;

        /// <remarks/>
        [XmlElement("price")]
        public string Price
        {
            get
            {
                return this.priceField;
            }
            set
            {
                this.priceField = value;
            }
        }

        /// <summary>
        /// A long, read and written exactly as given; negative values are not rejected.
        /// </summary>
        private long repertoryField;

        /// <remarks/>
        [XmlElement("repertory")]
        public long Repertory
        {
            get
            {
                return this.repertoryField;
            }
            set
            {
                this.repertoryField = value;
            }
        }

        /// <summary>
        /// Null until assigned, and XmlSerializer writes no sku_no element while it is null.
        /// </summary>
        private string skuNoField;

        /// <remarks/>
        [XmlElement("sku_no")]
        public string SkuNo
        {
            get
            {
                return this.skuNoField;
            }
            set
            {
                this.skuNoField = value;
            }
        }

        /// <summary>
        /// Kept as a raw long; this class gives no meaning to any particular value.
        /// </summary>
        private long statusField;

        /// <remarks/>
        [XmlElement("status")]
        public long Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        /// <summary>
        /// A string with no format enforced, unlike the fixed pattern MDictionary applies to
        /// DateTime values.
        /// </summary>
        private string etimeField;

        /// <remarks/>
        [XmlElement("etime")]
        public string Etime
        {
            get
            {
                return this.etimeField;
            }
            set
            {
                this.etimeField = value;
            }
        }

        private string ctimeField;

        /// <remarks/>
        [XmlElement("ctime")]
        public string Ctime
        {
            get
            {
                return this.ctimeField;
            }
            set
            {
                this.ctimeField = value;
            }
        }

        private string colorNameField;

        /// <remarks/>
        [XmlElement("color_name")]
        public string ColorName
        {
            get
            {
                return this.colorNameField;
            }
            set
            {
                this.colorNameField = value;
            }
        }

        /// <summary>
        /// Stored independently of ColorName, so either may be set without the other.
        /// </summary>
        private string colorField;

        /// <remarks/>
        [XmlElement("color")]
        public string Color
        {
            get
            {
                return this.colorField;
            }
            set
            {
                this.colorField = value;
            }
        }
        

        private string sizeNameField;

        /// <remarks/>
        [XmlElement("size_name")]
        public string SizeName
        {
            get
            {
                return this.sizeNameField;
            }
            set
            {
                this.sizeNameField = value;
            }
        }

        /// <summary>
        /// Stored independently of SizeName, with no link checked between them.
        /// </summary>
        private string sizeField;

        /// <remarks/>
        [XmlElement("size")]
        public string Size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }
    }
}
