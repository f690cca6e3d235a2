// Stand-in for the Taobao open-platform client SDK (Top.Api): the types that the upload module (Renrafen.Tool.ComModule.Upload) uses and no other file holds; written from its callers.
using System;
namespace Top.Api.Request
{
    /// <summary>JditemImgUploadRequest (only its picture-data type is named, by a using alias)</summary>
    public class JditemImgUploadRequest
    {
        /// <summary>图片数据</summary>
        public class PictureDataDomain { }
    }
}

namespace Top.Api.Domain
{
    /// <summary>商品主图</summary>
    public class ItemImg
    {
        /// <summary>图片ID</summary>
        public long Id { get; set; }

        /// <summary>图片地址</summary>
        public string Url { get; set; }

        /// <summary>图片位置</summary>
        public long Position { get; set; }
    }
}

namespace Top.Api.Domain
{
    /// <summary>商品属性图片</summary>
    public class PropImg
    {
        /// <summary>图片ID</summary>
        public long Id { get; set; }

        /// <summary>图片地址</summary>
        public string Url { get; set; }

        /// <summary>图片所对应的属性组合</summary>
        public string Properties { get; set; }
    }

    /// <summary>产品</summary>
    public class Product
    {
        /// <summary>产品ID</summary>
        public long ProductId { get; set; }
    }
}

namespace Top.Api.Request
{
    /// <summary>ProductAddRequest（taobao.product.add）</summary>
    public class ProductAddRequest : Top.Api.BaseTopRequest<Top.Api.Response.ProductAddResponse>
    {
        public string Binds { get; set; }
        public long? Cid { get; set; }
        public string CustomerProps { get; set; }
        public string Desc { get; set; }
        public Top.Api.Util.FileItem Image { get; set; }
        public DateTime? MarketTime { get; set; }
        public string Name { get; set; }
        public string OuterId { get; set; }
        public string PackingList { get; set; }
        public string Price { get; set; }
        public string PropertyAlias { get; set; }
        public string Props { get; set; }
        public string SaleProps { get; set; }
    }

    /// <summary>ProductImgUploadRequest（taobao.product.img.upload）</summary>
    public class ProductImgUploadRequest : Top.Api.BaseTopRequest<Top.Api.Response.ProductImgUploadResponse>
    {
        public Top.Api.Util.FileItem Image { get; set; }
        public bool? IsMajor { get; set; }
        public long? Position { get; set; }
        public long? ProductId { get; set; }
    }

    /// <summary>ProductPropimgUploadRequest（taobao.product.propimg.upload）</summary>
    public class ProductPropimgUploadRequest : Top.Api.BaseTopRequest<Top.Api.Response.ProductPropimgUploadResponse>
    {
        public Top.Api.Util.FileItem Image { get; set; }
        public long? ProductId { get; set; }
        public string Props { get; set; }
    }

    /// <summary>ItemIncrementUpdateSchemaGetRequest（taobao.item.increment.update.schema.get）</summary>
    public class ItemIncrementUpdateSchemaGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemIncrementUpdateSchemaGetResponse>
    {
        public long? CategoryId { get; set; }
        public long? ItemId { get; set; }
    }

    /// <summary>ItemSchemaIncrementUpdateRequest（taobao.item.schema.increment.update）</summary>
    public class ItemSchemaIncrementUpdateRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemSchemaIncrementUpdateResponse>
    {
        public long? CategoryId { get; set; }
        public long? ItemId { get; set; }
        public string Parameters { get; set; }
    }
}

namespace Top.Api.Response
{
    /// <summary>ProductAddResponse</summary>
    public class ProductAddResponse : Top.Api.TopResponse
    {
        public Top.Api.Domain.Product Product { get; set; }
    }

    /// <summary>ProductImgUploadResponse</summary>
    public class ProductImgUploadResponse : Top.Api.TopResponse
    {
    }

    /// <summary>ProductPropimgUploadResponse</summary>
    public class ProductPropimgUploadResponse : Top.Api.TopResponse
    {
    }

    /// <summary>ItemIncrementUpdateSchemaGetResponse</summary>
    public class ItemIncrementUpdateSchemaGetResponse : Top.Api.TopResponse
    {
        public string UpdateItemResult { get; set; }
        public string UpdateRules { get; set; }
    }

    /// <summary>ItemSchemaIncrementUpdateResponse</summary>
    public class ItemSchemaIncrementUpdateResponse : Top.Api.TopResponse
    {
    }
}
