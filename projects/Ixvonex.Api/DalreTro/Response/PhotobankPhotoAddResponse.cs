/*
 * Reads a photo upload reply: each Responses element holds a Result whose single image element
 * fills imageList, an object of type image rather than a list despite the property name.
 */
using Ixvonex.Api;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DalreTro.Response
{
    public class ixvonexPhotobankPhotoAddResponse : IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<PhotobankPhotoAddResponse> Responses { get; set; }
    }

    public class PhotobankPhotoAddResponse
    {
        [XmlElement("Result")]
        public PhotobankPhotoAddResult Result { get; set; }
    }

    public class PhotobankPhotoAddResult
    {
        [XmlElement("image")]
        public image imageList { get; set; }
    }
}
