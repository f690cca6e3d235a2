/*
 * Bundles the Item and Order call sets behind one root object.
 */
namespace Renrafen.ToolBox.Tool
{
    public interface IAPIAmazon
    {
        IAPIAmazonItem Item { get; set; }
        IAPIAmazonOrder Order { get; set; }


    }
}
