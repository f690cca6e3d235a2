using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// No explicit values: Create is 0 and Update is 1, by declaration order.
    /// </summary>
    public enum DownloadTypeEnum
    {
        Create,
        Update,
        CreateTime = Create, UpdateTime = Update // the names the Paipai download reads
    }
}
