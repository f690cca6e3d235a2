/*
 * Reply to a print-data pull: it inherits the code, descriptions and IsError from JdPrintResponse
 * and adds a message, an object id and a list of pre-print entries.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using BeltaRel.domain.print;
using Newtonsoft.Json;

namespace BeltaRel.response.print
{
    public class PullDataResponse : JdPrintResponse
    {
        [JsonProperty("message")]
        public string message
        {
            get;
            set;
        }

        [JsonProperty("objectId")]
        public string objectId {
            get;
            set;
        }


        /// <summary>
        /// This stays null when the reply has no prePrintDatas key, so check it before iterating.
        /// </summary>
        [JsonProperty("prePrintDatas")]
        public List<PrePrintDataInfo> prePrintDatas {
            get;
            set;
        }
    }
}
