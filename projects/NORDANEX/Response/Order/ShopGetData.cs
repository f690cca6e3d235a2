/*
 * Holds shop data as a flat set of string properties. Each property is backed by a private field
 * and mapped by an XmlElement attribute to a camelCase element name that matches the property name
 * apart from its first letter. Every value, including ids, times, score and level, is kept as text
 * with no parsing or validation, and each one starts as null. No member depends on another, so
 * properties can be set in any order.
 */
namespace NORDANEX.Response.Order
{

    using System;
    using System.Xml.Serialization;  
    using Newtonsoft.Json;

    public class ShopGetData
    {

        /// <summary>
        /// Kept as a string, so leading zeros survive and callers compare it as text.
        /// </summary>
        private string shopIdField;

        /// <remarks/>
        [XmlElement("shopId")]
        public string ShopId
        {
            get
            {
                return this.shopIdField;
            }
            set
            {
                this.shopIdField = value;
            }
        }

        /// <summary>
        /// Also a string; parse it before using it as a number.
        /// </summary>
        private string userIdField;

        /// <remarks/>
        [XmlElement("userId")]
        public string UserId
        {
            get
            {
                return this.userIdField;
            }
            set
            {
                this.userIdField = value;
            }
        }

        /// <summary>
        /// Raw string; this class defines no allowed set of values.
        /// </summary>
        private string typeField;

        /// <remarks/>
        [XmlElement("type")]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <summary>
        /// Raw string like Type, with no check against any list of values.
        /// </summary>
        private string enterTypeField;

        /// <remarks/>
        [XmlElement("enterType")]
        public string EnterType
        {
            get
            {
                return this.enterTypeField;
            }
            set
            {
                this.enterTypeField = value;
            }
        }

        /// <summary>
        /// Null until assigned, and it may be empty, since nothing here rejects that.
        /// </summary>
        private string nameField;

        /// <remarks/>
        [XmlElement("name")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// Stored exactly as received, with no format check.
        /// </summary>
        private string logoField;

        /// <remarks/>
        [XmlElement("logo")]
        public string Logo
        {
            get
            {
                return this.logoField;
            }
            set
            {
                this.logoField = value;
            }
        }

        private string shopSignField;

        /// <remarks/>
        [XmlElement("shopSign")]
        public string ShopSign
        {
            get
            {
                return this.shopSignField;
            }
            set
            {
                this.shopSignField = value;
            }
        }

        /// <summary>
        /// Held as text, so sorting by score needs an explicit parse first.
        /// </summary>
        private string scoreField;

        /// <remarks/>
        [XmlElement("score")]
        public string Score
        {
            get
            {
                return this.scoreField;
            }
            set
            {
                this.scoreField = value;
            }
        }

        /// <summary>
        /// Text rather than a number, so ordinal string comparison puts 10 before 9.
        /// </summary>
        private string levelField;

        /// <remarks/>
        [XmlElement("level")]
        public string Level
        {
            get
            {
                return this.levelField;
            }
            set
            {
                this.levelField = value;
            }
        }

        /// <summary>
        /// Stored as given; nothing here checks its form.
        /// </summary>
        private string domainField;

        /// <remarks/>
        [XmlElement("domain")]
        public string Domain
        {
            get
            {
                return this.domainField;
            }
            set
            {
                this.domainField = value;
            }
        }

        private string areaField;

        /// <remarks/>
        [XmlElement("area")]
        public string Area
        {
            get
            {
                return this.areaField;
            }
            set
            {
                this.areaField = value;
            }
        }

        /// <summary>
        /// A string here, whereas ProductSku keeps its status as a long.
        /// </summary>
        private string statusField;

        /// <remarks/>
        [XmlElement("status")]
        public string Status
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
        /// No length limit is applied.
        /// </summary>
        private string descriptionField;

        /// <remarks/>
        [XmlElement("description")]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        /// <summary>
        /// A single string, separate from Tags below; the class does not relate the two.
        /// </summary>
        private string tagIdField;

        /// <remarks/>
        [XmlElement("tagId")]
        public string TagId
        {
            get
            {
                return this.tagIdField;
            }
            set
            {
                this.tagIdField = value;
            }
        }

        /// <summary>
        /// Time text with no enforced pattern, unlike the fixed pattern MDictionary applies to
        /// DateTime values.
        /// </summary>
        private string enterTimeField;

        /// <remarks/>
        [XmlElement("enterTime")]
        public string EnterTime
        {
            get
            {
                return this.enterTimeField;
            }
            set
            {
                this.enterTimeField = value;
            }
        }

        private string shopTypeIdField;

        /// <remarks/>
        [XmlElement("shopTypeId")]
        public string ShopTypeId
        {
            get
            {
                return this.shopTypeIdField;
            }
            set
            {
                this.shopTypeIdField = value;
            }
        }

        /// <summary>
        /// The same unparsed time text as EnterTime.
        /// </summary>
        private string registerTimeField;

        /// <remarks/>
        [XmlElement("registerTime")]
        public string RegisterTime
        {
            get
            {
                return this.registerTimeField;
            }
            set
            {
                this.registerTimeField = value;
            }
        }

        private string sourceField;

        /// <remarks/>
        [XmlElement("source")]
        public string Source
        {
            get
            {
                return this.sourceField;
            }
            set
            {
                this.sourceField = value;
            }
        }

        /// <summary>
        /// One string; any splitting into separate tags is left to the caller.
        /// </summary>
        private string tagsField;

        /// <remarks/>
        [XmlElement("tags")]
        public string Tags
        {
            get
            {
                return this.tagsField;
            }
            set
            {
                this.tagsField = value;
            }
        }
    }
}
