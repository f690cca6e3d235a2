// Data types of this marketplace client that the upload module (Renrafen.Tool.ComModule.Upload) reads and no part holds, written from its callers.
using Newtonsoft.Json;

namespace BeltaRel.Domain.Ware
{
    /// <summary>
    /// 类目属性值
    /// </summary>
    public class AttValue
    {
        [JsonProperty("aid")]
        public long Aid { get; set; }

        [JsonProperty("vid")]
        public long Vid { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("index_id")]
        public int IndexId { get; set; }
    }

    /// <summary>
    /// 商品的SKU
    /// </summary>
    public class SkuInfo
    {
        [JsonProperty("sku_id")]
        public long SkuId { get; set; }
    }

    /// <summary>
    /// 商品的属性图片
    /// </summary>
    public class WarePropimg
    {
        [JsonProperty("img_id")]
        public long ImgId { get; set; }

        [JsonProperty("is_main")]
        public string IsMain { get; set; }

        [JsonProperty("color_id")]
        public string ColorId { get; set; }

        [JsonProperty("ware_id")]
        public long WareId { get; set; }

        [JsonProperty("img_url")]
        public string ImgUrl { get; set; }
    }
}

namespace BeltaRel
{
    /// <summary>
    /// 上传的文件
    /// </summary>
    public class FileItem
    {
        public FileItem(string filePath)
        {
            FileName = System.IO.Path.GetFileName(filePath);
            _content = System.IO.File.ReadAllBytes(filePath);
        }

        private readonly byte[] _content;

        public string FileName { get; private set; }

        public byte[] GetContent()
        {
            return _content;
        }
    }
}
