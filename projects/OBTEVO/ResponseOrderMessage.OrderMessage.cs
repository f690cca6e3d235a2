namespace OBTEVO
{
    /// <summary>
    /// The order reply's orderMessage element (waybill number and 大头笔), which OrdersPrintPresenter.GetYTOResponse reads.
    /// </summary>
    public partial class ResponseOrderMessage
    {
        private OrderMessage _orderMessage;
        [System.Xml.Serialization.XmlElement(ElementName = "orderMessage")]
        public OrderMessage orderMessage
        {
            get { return _orderMessage; }
            set { _orderMessage = value; }
        }
    }
}
