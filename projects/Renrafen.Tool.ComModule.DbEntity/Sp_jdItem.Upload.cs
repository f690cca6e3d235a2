// Renrafen.Tool.ComModule.DbEntity.Sp_jdItem: the members that the upload module (Renrafen.Tool.ComModule.Upload) reads, written from its callers.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_jdItem
    {

    }
}
