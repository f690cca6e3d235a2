using Ixvonex.Api.Domain;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// QuerySuppliers Data Structure.
    /// </summary>
    [Serializable]
    public class QuerySuppliers : IxvonexObject
    {

        /// <summary>
        /// 总数
        /// </summary>
        [XmlElement("count")]
        public string Count { get; set; }

        /// <summary>
        /// 每页数量
        /// </summary>
        [XmlElement("pageSize")]
        public string PageSize { get; set; }

        /// <summary>
        /// 当前页码
        /// </summary>
        [XmlElement("currentPage")]
        public string CurrentPage { get; set; }

        /// <summary>
        /// 供应商集合
        /// </summary>
        [XmlElement("relationModels")]
        public List<Ixvonex.Api.Domain.RelationModels> relationModels { get; set; }

    }
}
