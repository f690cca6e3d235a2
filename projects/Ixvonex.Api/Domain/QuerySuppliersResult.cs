using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// QuerySuppliersResult Data Structure.
    /// </summary>
    [Serializable]
    public class QuerySuppliersResult : IxvonexObject
    {

        /// <summary>
        /// result
        /// </summary>
        [XmlElement("result")]
        public Ixvonex.Api.Domain.QuerySuppliers Result { get; set; }

    }
}
