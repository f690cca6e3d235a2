/*
 * Holds the reply to a function use call: the base error code and message, plus an integer id read
 * from XML.
 */
using user.Analysis.Common.Util;
using System.Xml.Serialization;
using user.Analysis.Common.Model;

namespace user.Analysis.SDK.Response
{
     public class FunUseResponse:BaseResponse
     {
          /// <summary>
          /// XmlSerializer needs this public parameterless constructor to build the object while
          /// reading.
          /// </summary>
          public FunUseResponse()
          {

          }

          public FunUseResponse(string errorCode, string errorMessage) :
               base(errorCode, errorMessage)
          {

          }

          /// <summary>
          /// Left at 0 when the element is missing.
          /// </summary>
          [XmlElement("FunUseId")]
          public int FunUseId { get; set; }
     }
}
