/*
 * Holds a request's update-time window as strings, plus page and page size.
 */
namespace jalrero.DDDDOrderPrint.Service
{
    public class RequestDomain
    {
        public string start_updated_time;
        public string end_updated_time;
        public int page;
        public int page_size;
    }
}
