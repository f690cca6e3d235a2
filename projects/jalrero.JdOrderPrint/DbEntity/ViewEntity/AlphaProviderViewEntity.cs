/*
 * Carries one provider's record for display: code and name, type numbers, contacts, the InPlatform
 * and SupportCOD flags, and approval and provider state.
 */
namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    public class AlphaProviderViewEntity
    {
        /// <summary>
        /// Id is a string here, unlike the int ids of the other view entities.
        /// </summary>
        public string Id { get; set; }
       
      
        public string ProviderCode { get; set; }
       
      
        public string ProviderName { get; set; }
       
        public int ProviderType { get; set; }
       
        /// <summary>
        /// A plain int; JdAlphaProviderGetter.GetOperationType yields 0, 1 or 2 for provider codes.
        /// </summary>
        public int OperationType { get; set; }
       
        public int RangeType { get; set; }
      
        public string ContactName { get; set; }
       
        public string ContactPhone { get; set; }
       
        public string ContactMobile { get; set; }
       
        public bool InPlatform { get; set; }
       
        public bool SupportCOD { get; set; }
       
        public int ApproveState { get; set; }
        
        public string ApproveComment { get; set; }
      
        public int ProviderState { get; set; }
    }
}
