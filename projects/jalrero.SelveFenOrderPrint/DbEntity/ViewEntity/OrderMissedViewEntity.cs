/*
 * Holds a print time and a print index, both kept as strings.
 */
namespace jalrero.SelveFenOrderPrint.DbEntity.ViewEntity
{
    public class OrderMissedViewEntity
    {
        public string printTime
        {
            get;
            set;
        }
        public string printIndex
        {
            get;
            set;
        }
    }
}
