/*
 * Describes one sort key: a name, an ascending or descending direction and a target category.
 */
namespace jalrero.OrderPrint.Common
{
    public struct ReverserInfo
    {
        public enum Direction{
	        ASC,
            DESC
        }
        public enum Target{
	        CUSTOMER,
	        FORM,
	        FIELD,
            SERVER
        }

        public string name;
        public Direction direction;
        public Target target;
    }
}
