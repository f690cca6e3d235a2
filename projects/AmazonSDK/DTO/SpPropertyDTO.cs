/*
 * Plain data holder with five settable properties and no logic.
 */
namespace AmazonSDK.DTO
{
    public class SpPropertyDTO
    {
        public int Propertyid { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Propertykeys { get; set; }
        public int Issellpro { get; set; }
    }
}
