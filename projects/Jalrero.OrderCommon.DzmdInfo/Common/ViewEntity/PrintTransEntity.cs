/*
 * Plain data classes with lowercase property names that nest into one structure. A document id
 * sits beside a dictionary that maps lists of Contents to Object2 values. Each Contents item holds
 * encrypted data, a signature, a template URL, a version, and sender details nested as AddData →
 * Sender → SenderAddress. Object2 pairs a template URL with ZdyData text fields, Zdy has the same
 * shape, and Object1 is empty.
 */
using System.Collections.Generic;

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    public class PrintTransEntity
    {
        public string documentID { get; set; }

        /// <summary>
        /// The keys are list instances, so lookups compare IList references, not their elements;
        /// two lists with equal items are two distinct keys.
        /// </summary>
        public Dictionary<IList<Contents>, Object2> contents { get; set; }
    }
    public class Contents
    {
        public bool encrypted { get; set; }

        public string encryptedData { get; set; }

        public string signature { get; set; }

        public string templateURL { get; set; }

        public string ver { get; set; }

        public AddData addData { get; set; }

    }


    public class Object1
    {
    }
    public class Object2
    {
        public string templateURL { get; set; }

        public ZdyData data { get; set; }
    }
    
    public class AddData
    {
        public Sender sender { get; set; }
    }
    public class Sender
    {
        public SenderAddress address { get; set; }

        public string mobile { get; set; }

        public string name { get; set; }
    }

    public class SenderAddress
    {
        public string city{get;set;}

        public string province { get; set; }

        public string district { get; set; }

        public string detail { get; set; }
    }
    public class Zdy
    {
        public string templateURL { get; set; }
        

        public ZdyData data { get; set; }
    }
    public class ZdyData
    {
        public string countRemark { get; set; }

        public string zdyContent { get; set; }

        public string zdyText { get; set; }

        public string zdyText1 { get; set; }

        public string tradeTime { get; set; }

        public string printNo { get; set; }

        public string printTime { get; set; }

        public string ewm { get; set; }

        public string ewmRemark { get; set; }
    }
}
