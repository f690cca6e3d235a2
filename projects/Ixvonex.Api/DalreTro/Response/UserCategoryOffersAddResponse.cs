/*
 * Deserialized result of adding user category offers, with each item's response held in a list
 * bound to repeated Responses XML elements.
 */
namespace DalreTro.Response{
	using System;
    using System.Collections.Generic;
	using System.Xml.Serialization;
    using DalreTro.Domain.UserCategoryOfferAdd;
    using Ixvonex.Api;
	[Serializable]
	public  class UserCategoryOffersAddResponse : IxvonexResponse{

        [XmlElement("Responses")]
        public List<UserCategoryOfferAddResponse> Responses { get; set; }
	}
}
