namespace AmazonSDK.Request {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ComputerProcessor {
        
        private VariationData variationDataField;
        
        private string additionalFeaturesField;
        
        private MemorySizeIntegerDimension cacheMemoryField;
        
        private string modelNumberField;
        
        private string processorBrandField;
        
        private string processorCoolingDeviceField;

        private string processorCountField;

        private ProcessorSeriesTypeValues processorSeriesField;

        private bool processorSeriesFieldSpecified;

        private string processorSocketField;

        private FrequencyDimension processorSpeedField;

        public VariationData VariationData {
            get {
                return this.variationDataField;
            }
            set {
                this.variationDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string AdditionalFeatures {
            get {
                return this.additionalFeaturesField;
            }
            set {
                this.additionalFeaturesField = value;
            }
        }
        
        public MemorySizeIntegerDimension CacheMemory {
            get {
                return this.cacheMemoryField;
            }
            set {
                this.cacheMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string ModelNumber {
            get {
                return this.modelNumberField;
            }
            set {
                this.modelNumberField = value;
            }
        }
        
        public string ProcessorBrand {
            get {
                return this.processorBrandField;
            }
            set {
                this.processorBrandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string ProcessorCoolingDevice {
            get {
                return this.processorCoolingDeviceField;
            }
            set {
                this.processorCoolingDeviceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string ProcessorCount {
            get {
                return this.processorCountField;
            }
            set {
                this.processorCountField = value;
            }
        }

        public ProcessorSeriesTypeValues ProcessorSeries {
            get {
                return this.processorSeriesField;
            }
            set {
                this.processorSeriesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProcessorSeriesSpecified {
            get {
                return this.processorSeriesFieldSpecified;
            }
            set {
                this.processorSeriesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string ProcessorSocket {
            get {
                return this.processorSocketField;
            }
            set {
                this.processorSocketField = value;
            }
        }
        
        public FrequencyDimension ProcessorSpeed {
            get {
                return this.processorSpeedField;
            }
            set {
                this.processorSpeedField = value;
            }
        }
    }
}
