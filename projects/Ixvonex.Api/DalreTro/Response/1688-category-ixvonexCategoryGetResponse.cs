/*
 * Maps the category-get reply to XML types: repeated Responses elements, each wrapping one Result
 * element of type CategoryGetNewResult.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DalreTro.Response
{
    public class ixvonexCategoryGetResponse : Ixvonex.Api.IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<CategoryGetNewResponse> Responses { get; set; }
    }

    public class CategoryGetNewResponse
    {
        [XmlElement("Result")]
        public CategoryGetNewResult Result { get; set; }
    }
}
