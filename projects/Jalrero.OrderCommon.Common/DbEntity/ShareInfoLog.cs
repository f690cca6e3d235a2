/*
 * A plain record of one change to a share entry. It holds the share id, an int Addnum, a remark,
 * and the modify time twice, both as strings.
 */
namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class ShareInfoLog
    {
        public int Id { get; set; }

        public int Shareid { get; set; }

        public int Addnum { get; set; }

        public string Remark { get; set; }

        public string Modifytime { get; set; }

        public string ModifytimeStr { get; set; }
    }
}
