/*
 * Holds the data for a waybill request and the classes used to read the XML reply.
 * WayBillGetRequest is a flat property bag whose setters store values exactly as given, with one
 * nested Cargo object. It carries no XML attributes, so an XmlSerializer would name its elements
 * after the public property names. The reply is read through two classes that both use a root
 * element named Response: one reads the Head text, and the other reads Body, which wraps an
 * OrderResponse. OrderResponse takes its scalar values from XML attributes and its RlsInfo from a
 * child element. No member validates or converts anything, and no member depends on the order in
 * which properties are set.
 */
using System.Xml.Serialization;

namespace FQSDK
{
    /// <summary>
    /// Every setter assigns without checks, so null, empty or malformed strings pass straight
    /// through to whatever reads this object. Weights, sizes, counts and money are all carried as
    /// strings, so their number format is up to the caller.
    /// </summary>
    public class WayBillGetRequest
    {
        private string orderid;
        private string mailno;
        /// <summary>
        /// This field is an int, unlike most of the others, so it reads 0 until it is set, and
        /// XmlSerializer writes it even then. The string fields stay null until they are assigned.
        /// </summary>
        private int is_gen_bill_no;
        //J
        private string j_company;
        private string j_contact;
        private string j_tel;
        private string j_mobile;
        private string j_shippercode;
        private string j_country;
        private string j_province;
        private string j_city;
        private string j_county;
        private string j_address;
        private string j_post_code;
        //D
        private string d_company;
        private string d_contact;
        private string d_tel;
        private string d_mobile;
        private string d_deliverycode;
        private string d_country;
        private string d_province;
        private string d_city;
        private string d_county;
        private string d_address;
        private string d_post_code;
        private string custid;
        private string pay_method;
        private string express_type;
        /// <summary>
        /// These counts, dimensions, the volume and the weight are independent strings, and nothing
        /// computes one from another.
        /// </summary>
        private string parcel_quantity;
        private string cargo_length;
        private string cargo_width;
        private string cargo_height;
        private string volume;
        private string cargo_total_weight;
        private string declared_value;
        private string declared_value_currency;
        private string customs_batchs;
        private string sendstarttime;
        private string is_docall;
        private string need_return_tracking_no;
        private string return_tracking_no;
        private string d_tax_no;
        private string tax_pay_type;
        private string tax_set_accounts;
        private string original_number;
        private string payment_tool;
        private string payment_number;
        private string goods_code;
        private string in_process_waybill_no;
        private string brand;
        private string specifications;
        private string temp_range;
        private string order_name;
        private string order_cert_type;
        private string order_cert_no;
        private string order_source;
        private string template;
        private string remark;
        private string oneself_pickup_flg;
        private string dispatch_sys;
        private string filter_field;
        private string total_net_weight;
        /// <summary>
        /// A single Cargo reference that is null until assigned; XmlSerializer omits a null
        /// reference instead of writing an empty element.
        /// </summary>
        private Cargo cargo;
        private string addedService;
        /// <summary>
        /// A second int flag; like is_gen_bill_no, it defaults to 0 and is always written when
        /// serialized.
        /// </summary>
        private int is_unified_waybill_no;
        #region YDOrder
        /// <summary>
        /// Element names come from the property names, not the field names, because this class has
        /// no XmlElement attributes. Renaming Orderid to OrderId would therefore change the
        /// serialized element name as well.
        /// </summary>
        public string Orderid
        {
            get
            {
                return orderid;
            }

            set
            {
                orderid = value;
            }
        }

        public string Mailno
        {
            get
            {
                return mailno;
            }

            set
            {
                mailno = value;
            }
        }

        /// <summary>
        /// Because this is an int, a caller that never sets it cannot be told apart from one that
        /// sets 0 on purpose.
        /// </summary>
        public int Is_Gen_Bill_No
        {
            get
            {
                return is_gen_bill_no;
            }

            set
            {
                is_gen_bill_no = value;
            }
        }
        #endregion
        #region ContactInfo
        public string J_Company
        {
            get
            {
                return j_company;
            }

            set
            {
                j_company = value;
            }
        }

        public string J_Contact
        {
            get
            {
                return j_contact;
            }

            set
            {
                j_contact = value;
            }
        }

        public string J_Tel
        {
            get
            {
                return j_tel;
            }

            set
            {
                j_tel = value;
            }
        }

        public string J_Mobile
        {
            get
            {
                return j_mobile;
            }

            set
            {
                j_mobile = value;
            }
        }

        /// <summary>
        /// Fills the same position in the j_ block that D_Deliverycode fills in the d_ block,
        /// although the two names differ.
        /// </summary>
        public string J_Shippercode
        {
            get
            {
                return j_shippercode;
            }

            set
            {
                j_shippercode = value;
            }
        }

        public string J_Country
        {
            get
            {
                return j_country;
            }

            set
            {
                j_country = value;
            }
        }

        public string J_Province
        {
            get
            {
                return j_province;
            }

            set
            {
                j_province = value;
            }
        }

        public string J_City
        {
            get
            {
                return j_city;
            }

            set
            {
                j_city = value;
            }
        }

        public string J_County
        {
            get
            {
                return j_county;
            }

            set
            {
                j_county = value;
            }
        }

        public string J_Address
        {
            get
            {
                return j_address;
            }

            set
            {
                j_address = value;
            }
        }

        public string J_Post_Code
        {
            get
            {
                return j_post_code;
            }

            set
            {
                j_post_code = value;
            }
        }

        /// <summary>
        /// Start of the d_ properties, which mirror the J_ properties one for one. Filling both
        /// blocks is the same sequence of assignments with the prefix swapped.
        /// </summary>
        public string D_Company
        {
            get
            {
                return d_company;
            }

            set
            {
                d_company = value;
            }
        }

        public string D_Contact
        {
            get
            {
                return d_contact;
            }

            set
            {
                d_contact = value;
            }
        }

        public string D_Tel
        {
            get
            {
                return d_tel;
            }

            set
            {
                d_tel = value;
            }
        }

        public string D_Mobile
        {
            get
            {
                return d_mobile;
            }

            set
            {
                d_mobile = value;
            }
        }

        public string D_Deliverycode
        {
            get
            {
                return d_deliverycode;
            }

            set
            {
                d_deliverycode = value;
            }
        }

        public string D_Country
        {
            get
            {
                return d_country;
            }

            set
            {
                d_country = value;
            }
        }

        public string D_Province
        {
            get
            {
                return d_province;
            }

            set
            {
                d_province = value;
            }
        }

        public string D_City
        {
            get
            {
                return d_city;
            }

            set
            {
                d_city = value;
            }
        }

        public string D_County
        {
            get
            {
                return d_county;
            }

            set
            {
                d_county = value;
            }
        }

        public string D_Address
        {
            get
            {
                return d_address;
            }

            set
            {
                d_address = value;
            }
        }

        public string D_Post_Code
        {
            get
            {
                return d_post_code;
            }

            set
            {
                d_post_code = value;
            }
        }
        #endregion
        #region CargoInfo
        /// <summary>
        /// From here on the properties describe payment, service type and goods rather than either
        /// address block.
        /// </summary>
        public string Custid
        {
            get
            {
                return custid;
            }

            set
            {
                custid = value;
            }
        }

        public string Pay_Method
        {
            get
            {
                return pay_method;
            }

            set
            {
                pay_method = value;
            }
        }

        public string Express_Type
        {
            get
            {
                return express_type;
            }

            set
            {
                express_type = value;
            }
        }

        /// <summary>
        /// Stored as text without parsing, so "0", "-1" or "abc" are all kept unchanged.
        /// </summary>
        public string Parcel_Quantity
        {
            get
            {
                return parcel_quantity;
            }

            set
            {
                parcel_quantity = value;
            }
        }

        

        public string Cargo_Length
        {
            get
            {
                return cargo_length;
            }

            set
            {
                cargo_length = value;
            }
        }

        public string Cargo_Width
        {
            get
            {
                return cargo_width;
            }

            set
            {
                cargo_width = value;
            }
        }

        public string Cargo_Height
        {
            get
            {
                return cargo_height;
            }

            set
            {
                cargo_height = value;
            }
        }

        /// <summary>
        /// Not derived from the three dimension properties. Setting Cargo_Length "10", Cargo_Width
        /// "20" and Cargo_Height "30" still leaves Volume null until it is set itself.
        /// </summary>
        public string Volume
        {
            get
            {
                return volume;
            }

            set
            {
                volume = value;
            }
        }

        /// <summary>
        /// Independent of the Weight values on Cargo; nothing adds them up into this total.
        /// </summary>
        public string Cargo_Total_Weight
        {
            get
            {
                return cargo_total_weight;
            }

            set
            {
                cargo_total_weight = value;
            }
        }

        /// <summary>
        /// The amount and Declared_Value_Currency are stored separately, and nothing checks that
        /// both are set together.
        /// </summary>
        public string Declared_Value
        {
            get
            {
                return declared_value;
            }

            set
            {
                declared_value = value;
            }
        }

        public string Declared_Value_Currency
        {
            get
            {
                return declared_value_currency;
            }

            set
            {
                declared_value_currency = value;
            }
        }
        #endregion
        public string Customs_Batchs
        {
            get
            {
                return customs_batchs;
            }

            set
            {
                customs_batchs = value;
            }
        }

        /// <summary>
        /// Kept as a string with no date parsing, so the text is sent in whatever format the caller
        /// writes.
        /// </summary>
        public string SendStartTime
        {
            get
            {
                return sendstarttime;
            }

            set
            {
                sendstarttime = value;
            }
        }

        /// <summary>
        /// This flag is a string, whereas Is_Gen_Bill_No is an int. Values such as "1" or "true"
        /// are stored exactly as given, and null stays possible.
        /// </summary>
        public string Is_Docall
        {
            get
            {
                return is_docall;
            }

            set
            {
                is_docall = value;
            }
        }

        /// <summary>
        /// Stored separately from Return_Tracking; setting one does not fill the other.
        /// </summary>
        public string Need_Return_Tracking_No
        {
            get
            {
                return need_return_tracking_no;
            }

            set
            {
                need_return_tracking_no = value;
            }
        }

        /// <summary>
        /// The property name drops the "_No" suffix that its field has. With no XmlElement
        /// attribute, its serialized element name is Return_Tracking, not the field name.
        /// </summary>
        public string Return_Tracking
        {
            get
            {
                return return_tracking_no;
            }

            set
            {
                return_tracking_no = value;
            }
        }

        /// <summary>
        /// Although it carries the d_ prefix, this sits among the tax and payment properties and is
        /// not part of the address block above.
        /// </summary>
        public string D_Tax_No
        {
            get
            {
                return d_tax_no;
            }

            set
            {
                d_tax_no = value;
            }
        }

        public string Tax_Pay_Type
        {
            get
            {
                return tax_pay_type;
            }

            set
            {
                tax_pay_type = value;
            }
        }

        public string Tax_Set_Accounts
        {
            get
            {
                return tax_set_accounts;
            }

            set
            {
                tax_set_accounts = value;
            }
        }

        /// <summary>
        /// Like the payment and goods properties that follow, this is a plain string slot with no
        /// format enforced here.
        /// </summary>
        public string Original_Number
        {
            get
            {
                return original_number;
            }

            set
            {
                original_number = value;
            }
        }

        public string Payment_Tool
        {
            get
            {
                return payment_tool;
            }

            set
            {
                payment_tool = value;
            }
        }

        public string Payment_Number
        {
            get
            {
                return payment_number;
            }

            set
            {
                payment_number = value;
            }
        }

        public string Goods_Code
        {
            get
            {
                return goods_code;
            }

            set
            {
                goods_code = value;
            }
        }

        public string In_Process_Waybill_No
        {
            get
            {
                return in_process_waybill_no;
            }

            set
            {
                in_process_waybill_no = value;
            }
        }

        public string Brand
        {
            get
            {
                return brand;
            }

            set
            {
                brand = value;
            }
        }

        public string Specifications
        {
            get
            {
                return specifications;
            }

            set
            {
                specifications = value;
            }
        }

        public string Temp_Range
        {
            get
            {
                return temp_range;
            }

            set
            {
                temp_range = value;
            }
        }

        public string Order_Name
        {
            get
            {
                return order_name;
            }

            set
            {
                order_name = value;
            }
        }

        public string Order_Cert_Type
        {
            get
            {
                return order_cert_type;
            }

            set
            {
                order_cert_type = value;
            }
        }

        public string Order_Cert_No
        {
            get
            {
                return order_cert_no;
            }

            set
            {
                order_cert_no = value;
            }
        }

        public string Order_Source
        {
            get
            {
                return order_source;
            }

            set
            {
                order_source = value;
            }
        }

        /// <summary>
        /// A free-text value with no list of allowed values in this class; whatever is set is
        /// passed through.
        /// </summary>
        public string Template
        {
            get
            {
                return template;
            }

            set
            {
                template = value;
            }
        }

        public string Remark
        {
            get
            {
                return remark;
            }

            set
            {
                remark = value;
            }
        }

        public string Oneself_Pickup_Flg
        {
            get
            {
                return oneself_pickup_flg;
            }

            set
            {
                oneself_pickup_flg = value;
            }
        }

        public string Dispatch_Sys
        {
            get
            {
                return dispatch_sys;
            }

            set
            {
                dispatch_sys = value;
            }
        }

        public string Filter_Field
        {
            get
            {
                return filter_field;
            }

            set
            {
                filter_field = value;
            }
        }

        /// <summary>
        /// A separate string from Cargo_Total_Weight, and the two are not compared or derived from
        /// each other.
        /// </summary>
        public string Total_Net_Weight
        {
            get
            {
                return total_net_weight;
            }

            set
            {
                total_net_weight = value;
            }
        }

        /// <summary>
        /// Holds exactly one Cargo, so a request can describe only one goods entry through this
        /// property.
        /// </summary>
        public Cargo Cargo
        {
            get
            {
                return cargo;
            }

            set
            {
                cargo = value;
            }
        }

        /// <summary>
        /// A single string; any structure inside it is the caller's to build.
        /// </summary>
        public string AddedService
        {
            get
            {
                return addedService;
            }

            set
            {
                addedService = value;
            }
        }

        /// <summary>
        /// Same int behaviour as Is_Gen_Bill_No: the default is 0, and it is always present when
        /// serialized.
        /// </summary>
        public int Is_Unified_Waybill_No
        {
            get
            {
                return is_unified_waybill_no;
            }

            set
            {
                is_unified_waybill_no = value;
            }
        }
    }

    //Cargo
    public class Cargo
    {
        //CargoInfo
        private string name;
        /// <summary>
        /// Count, weight and amount are strings like the request's quantities. Nothing multiplies
        /// count by weight or by amount, so request-level totals must be set separately.
        /// </summary>
        private string count;
        private string unit;
        private string weight;
        private string amount;
        private string currency;
        private string source_area;
        private string product_record_no;
        private string good_prepard_no;
        private string tax_no;
        //Cargo
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Text only, so a count of "2.5" or an empty string is accepted unchanged.
        /// </summary>
        public string Count
        {
            get
            {
                return count;
            }

            set
            {
                count = value;
            }
        }

        public string Unit
        {
            get
            {
                return unit;
            }

            set
            {
                unit = value;
            }
        }

        public string Weight
        {
            get
            {
                return weight;
            }

            set
            {
                weight = value;
            }
        }

        public string Amount
        {
            get
            {
                return amount;
            }

            set
            {
                amount = value;
            }
        }

        /// <summary>
        /// Independent of Declared_Value_Currency on the request; nothing keeps the two currencies
        /// equal.
        /// </summary>
        public string Currency
        {
            get
            {
                return currency;
            }

            set
            {
                currency = value;
            }
        }

        public string Source_Area
        {
            get
            {
                return source_area;
            }

            set
            {
                source_area = value;
            }
        }

        public string Product_Record_No
        {
            get
            {
                return product_record_no;
            }

            set
            {
                product_record_no = value;
            }
        }

        /// <summary>
        /// Another unvalidated string; the class does not tie it to Product_Record_No or Tax_No.
        /// </summary>
        public string Good_Prepard_No
        {
            get
            {
                return good_prepard_no;
            }

            set
            {
                good_prepard_no = value;
            }
        }

        public string Tax_No
        {
            get
            {
                return tax_no;
            }

            set
            {
                tax_no = value;
            }
        }
    }

    

    #region Response
    /// <summary>
    /// This class shares the root name Response with WayBillGetResponseBody, so one reply document
    /// can be deserialized into either. XmlSerializer skips elements a class does not map, so this
    /// class sees only Head and the other sees only Body.
    /// </summary>
    [XmlRoot(ElementName = "Response")]
    public class WayBillGetResponseReulst
    {
        private string head;

        /// <summary>
        /// Read as text. Element names are matched case-sensitively, so an element named "head"
        /// would leave this property null.
        /// </summary>
        [XmlElement(ElementName = "Head")]
        public string Head
        {
            get
            {
                return head;
            }

            set
            {
                head = value;
            }
        }
    }
    /// <summary>
    /// The second view of the same Response root; use it to reach the order data when the Head text
    /// is not needed.
    /// </summary>
    [XmlRoot(ElementName = "Response")]
    public class WayBillGetResponseBody
    {
        private WayBillGetResponse body;

        /// <summary>
        /// Null when the reply has no Body element, so callers should check it before reading
        /// OrderResponse.
        /// </summary>
        [XmlElement(ElementName = "Body")]
        public WayBillGetResponse Body
        {
            get
            {
                return body;
            }

            set
            {
                body = value;
            }
        }
    } 
    /// <summary>
    /// Has no XmlRoot attribute; here it is only reached as the Body child of
    /// WayBillGetResponseBody.
    /// </summary>
    public class WayBillGetResponse
    {
        private OrderResponse orderResponse;

        /// <summary>
        /// Null if Body has no OrderResponse child element, the same chain of null checks as Body.
        /// </summary>
        [XmlElement(ElementName = "OrderResponse")]
        public OrderResponse OrderResponse
        {
            get
            {
                return orderResponse;
            }

            set
            {
                orderResponse = value;
            }
        }
    }
    #endregion
    #region Order Response

    /// <summary>
    /// The scalar values are read from attributes on the OrderResponse element. For example,
    /// OrderResponse with orderid "A" and mailno "B" gives OrderId "A" and MailNo "B", and every
    /// other string stays null.
    /// </summary>
    public class OrderResponse
    {
        private string orderid;
        private string mailno;
        private string return_tracking_no;
        private string origincode;
        private string destcode;
        private string filter_result;
        private string remark;
        private RlsInfo rls_info;

        /// <summary>
        /// The lowercase attribute name, not the property name, is what must match the reply.
        /// Changing the property name alone does not affect reading.
        /// </summary>
        [XmlAttribute("orderid")]
        public string OrderId
        {
            get
            {
                return orderid;
            }

            set
            {
                orderid = value;
            }
        }

        [XmlAttribute("mailno")]
        public string MailNo
        {
            get
            {
                return mailno;
            }

            set
            {
                mailno = value;
            }
        }

        /// <summary>
        /// On the reply this is an attribute named return_tracking_no, while the request's matching
        /// property serializes as the element Return_Tracking.
        /// </summary>
        [XmlAttribute("return_tracking_no")]
        public string Return_Tracking_No
        {
            get
            {
                return return_tracking_no;
            }

            set
            {
                return_tracking_no = value;
            }
        }

        /// <summary>
        /// Origin and destination codes are kept as strings exactly as they appear in the
        /// attributes.
        /// </summary>
        [XmlAttribute("origincode")]
        public string OriginCode
        {
            get
            {
                return origincode;
            }

            set
            {
                origincode = value;
            }
        }

        [XmlAttribute("destcode")]
        public string DestCode
        {
            get
            {
                return destcode;
            }

            set
            {
                destcode = value;
            }
        }

        /// <summary>
        /// Kept as a string; this class does not interpret the value.
        /// </summary>
        [XmlAttribute("filter_result")]
        public string Filter_Result
        {
            get
            {
                return filter_result;
            }

            set
            {
                filter_result = value;
            }
        }

        [XmlAttribute("remark")]
        public string Remark
        {
            get
            {
                return remark;
            }

            set
            {
                remark = value;
            }
        }

        /// <summary>
        /// Unlike the other members, this is read from a child element, not an attribute, and it
        /// stays null when no rls_info element is present.
        /// </summary>
        [XmlElement(ElementName = "rls_info")]
        public RlsInfo RlsInfo
        {
            get
            {
                return rls_info;
            }

            set
            {
                rls_info = value;
            }
        }
    }
    #endregion
}
