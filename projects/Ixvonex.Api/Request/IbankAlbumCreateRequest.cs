/*
 * Request that creates an album from a name, description, authority level and password, all sent
 * as flat parameters.
 */
using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
    /// <summary>
	/// 创建相册请求对象
	/// </summary>
    public class IbankAlbumCreateRequest : IIxvonexRequest<Ixvonex.Api.Response.IbankAlbumCreateResponse>
    {
        /// <summary>
        /// 相册名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 相册描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 1, public 公开相册 2, password 口令相册(签名生成的时候password加入某一个字段)
        /// </summary>
        public int Authority { get; set; }

        /// <summary>
        /// 相册密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// API名称
        /// </summary>
        public string GetApiName()
        {
            return "ibank.album.create";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        /// <summary>
        /// All four values are always added. Authority is an int, so an unset one goes in as 0,
        /// outside the 1 and 2 listed on the property. Password is sent whatever Authority holds,
        /// and the int conversion is left to IxvonexDictionary.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            return new IxvonexDictionary
			{
				{ "name", Name },
				{ "description", Description },
				{ "authority", Authority },
				{ "password", Password }
			};
        }
    }
}
