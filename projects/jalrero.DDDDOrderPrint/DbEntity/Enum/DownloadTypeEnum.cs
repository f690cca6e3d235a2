/*
 * Declares an enum whose two members, Create and Update, are 0 and 1.
 */
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        Create=0,
        Update=1
    }
}
