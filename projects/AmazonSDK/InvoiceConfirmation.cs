using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
public class InvoiceConfirmation
{
    private string amazonOrderIDField;
    private System.DateTime invoiceSentDateField;
    private InvoiceConfirmationItem[] itemField;

    public string AmazonOrderID
    {
        get
        {
            return this.amazonOrderIDField;
        }
        set
        {
            this.amazonOrderIDField = value;
        }
    }

    public System.DateTime InvoiceSentDate
    {
        get
        {
            return this.invoiceSentDateField;
        }
        set
        {
            this.invoiceSentDateField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("Item")]
    public InvoiceConfirmationItem[] Item
    {
        get
        {
            return this.itemField;
        }
        set
        {
            this.itemField = value;
        }
    }
}
