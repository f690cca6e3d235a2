using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class InvoiceConfirmationItem
{
    private string amazonOrderItemCodeField;
    private string quantityConfirmedField;

    public string AmazonOrderItemCode
    {
        get
        {
            return this.amazonOrderItemCodeField;
        }
        set
        {
            this.amazonOrderItemCodeField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
    public string QuantityConfirmed
    {
        get
        {
            return this.quantityConfirmedField;
        }
        set
        {
            this.quantityConfirmedField = value;
        }
    }
}
