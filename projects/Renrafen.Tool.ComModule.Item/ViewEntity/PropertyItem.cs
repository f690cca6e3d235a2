/*
 * Describes one item property as it travels in JSON, binding each member to a fixed key through
 * Newtonsoft.Json attributes so the wire names can differ from the C# names.
 */
using Newtonsoft.Json;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// Under JsonObject's default opt-out mode, SizeGroup and SizeMapping, which lack JsonProperty,
    /// still serialize under their own C# names.
    /// </summary>
    [JsonObject]
    public class PropertyItem
    {
        [JsonProperty("shopId")]
        public int shopId { set; get; }

        //propertyId  指向已经存在的预设属性值
        [JsonProperty("propertyId")]
        public int? PropertyId { set; get; }

        [JsonProperty("propertyName")]
        public string Name { set; get; }

        [JsonProperty("propertyValue")]
        public string Value { set; get; }

        [JsonProperty("newpropertyName")]
        public string NewName { set; get; }

        //custompropertyName 自定义属性名称
        [JsonProperty("custompropertyName")]
        public string CustomPropertyName { set; get; }

        [JsonProperty("aliasname")]
        public string Aliasname { set; get; }

        //picFile   图片文件路径
        [JsonProperty("picFile")]
        public string PicFile { set; get; }



        //尺码组
        public string SizeGroup { set; get; }

        //尺码属性id value=pid:vid
        public string SizeMapping { set; get; }

  
    }
}
