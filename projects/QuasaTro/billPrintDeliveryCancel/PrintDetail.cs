/*
 * Flat record of one shipment line: sender and receiver name, phone, address, province, city,
 * county and postcode, plus item details, identifiers, remarks and eight udf slots. Each member is
 * a private field behind a get/set property with no checks, so any value, null included, is stored
 * as given. It fills the three lists of BillPrintDeliveryCancelReq. Every string starts null, and
 * only itemCount and itemWeight are not strings; both are nullable.
 */
namespace billPrintDeliveryCancel
{
    public class PrintDetail
    {
        /// <summary>
        /// Each backing field is read and written only through the property of the same name
        /// without the underscore.
        /// </summary>
        private string _sendMan;
        private string _udf7;
        private string _receiveCounty;
        private string _sendProvince;
        private string _udf2;
        private string _itemName;
        private string _remark1;
        private string _remark3;
        private string _udf6;
        private string _udf5;
        private string _udf8;
        private string _udf3;
        private string _receiveManPhone;
        private string _receiveProvince;
        private string _sendManAddress;
        private string _remark2;
        private string _receiveCity;
        /// <summary>
        /// Nullable, so an unset count stays null instead of defaulting to 0, which could not be
        /// told apart from a real zero.
        /// </summary>
        private long? _itemCount;
        private string _receiveManAddress;
        private string _sendManPhone;
        /// <summary>
        /// Nullable for the same reason as _itemCount: null means no weight was given, while 0.0 is
        /// a stated weight of zero.
        /// </summary>
        private double? _itemWeight;
        private string _sendCounty;
        private string _sendPostcode;
        private string _remark;
        private string _receiveMan;
        private string _udf4;
        private string _sendCity;
        private string _txLogisticID;
        private string _mailNo;
        private string _udf1;
        private string _receivePostcode;
        public string sendMan
        {
            get { return _sendMan; }
            set { _sendMan = value; }
        }

        /// <summary>
        /// udf1 to udf8 are free strings with no meaning fixed here, and they are declared out of
        /// numeric order.
        /// </summary>
        public string udf7
        {
            get { return _udf7; }
            set { _udf7 = value; }
        }

        public string receiveCounty
        {
            get { return _receiveCounty; }
            set { _receiveCounty = value; }
        }

        public string sendProvince
        {
            get { return _sendProvince; }
            set { _sendProvince = value; }
        }

        public string udf2
        {
            get { return _udf2; }
            set { _udf2 = value; }
        }

        public string itemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }

        /// <summary>
        /// remark, remark1, remark2 and remark3 are independent strings, and setting one leaves the
        /// others untouched.
        /// </summary>
        public string remark1
        {
            get { return _remark1; }
            set { _remark1 = value; }
        }

        public string remark3
        {
            get { return _remark3; }
            set { _remark3 = value; }
        }

        public string udf6
        {
            get { return _udf6; }
            set { _udf6 = value; }
        }

        public string udf5
        {
            get { return _udf5; }
            set { _udf5 = value; }
        }

        public string udf8
        {
            get { return _udf8; }
            set { _udf8 = value; }
        }

        public string udf3
        {
            get { return _udf3; }
            set { _udf3 = value; }
        }

        /// <summary>
        /// Phone numbers are strings, so leading zeros and symbols such as "+" are kept unchanged.
        /// </summary>
        public string receiveManPhone
        {
            get { return _receiveManPhone; }
            set { _receiveManPhone = value; }
        }

        public string receiveProvince
        {
            get { return _receiveProvince; }
            set { _receiveProvince = value; }
        }

        public string sendManAddress
        {
            get { return _sendManAddress; }
            set { _sendManAddress = value; }
        }

        public string remark2
        {
            get { return _remark2; }
            set { _remark2 = value; }
        }

        public string receiveCity
        {
            get { return _receiveCity; }
            set { _receiveCity = value; }
        }

        /// <summary>
        /// Typed long? rather than int?, so counts above 2147483647 still fit.
        /// </summary>
        public long? itemCount
        {
            get { return _itemCount; }
            set { _itemCount = value; }
        }

        public string receiveManAddress
        {
            get { return _receiveManAddress; }
            set { _receiveManAddress = value; }
        }

        public string sendManPhone
        {
            get { return _sendManPhone; }
            set { _sendManPhone = value; }
        }

        /// <summary>
        /// As a double, a value such as 0.1 is stored as the nearest binary fraction, not as an
        /// exact decimal.
        /// </summary>
        public double? itemWeight
        {
            get { return _itemWeight; }
            set { _itemWeight = value; }
        }

        public string sendCounty
        {
            get { return _sendCounty; }
            set { _sendCounty = value; }
        }

        /// <summary>
        /// Postcodes are strings too, so a leading zero that a number type would drop is kept, and
        /// "010010" stays six characters.
        /// </summary>
        public string sendPostcode
        {
            get { return _sendPostcode; }
            set { _sendPostcode = value; }
        }

        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        public string receiveMan
        {
            get { return _receiveMan; }
            set { _receiveMan = value; }
        }

        public string udf4
        {
            get { return _udf4; }
            set { _udf4 = value; }
        }

        public string sendCity
        {
            get { return _sendCity; }
            set { _sendCity = value; }
        }

        /// <summary>
        /// Nothing here ties txLogisticID to mailNo or checks the format of either.
        /// </summary>
        public string txLogisticID
        {
            get { return _txLogisticID; }
            set { _txLogisticID = value; }
        }

        public string mailNo
        {
            get { return _mailNo; }
            set { _mailNo = value; }
        }

        public string udf1
        {
            get { return _udf1; }
            set { _udf1 = value; }
        }

        public string receivePostcode
        {
            get { return _receivePostcode; }
            set { _receivePostcode = value; }
        }
    }
}
