// Renrafen.Tool.ComModule.UploadTmallItemStep.Dao.FirstSetDefaultValueDao: the Tmall steps' default-value dao (this module's IFirstSetDefaultValueDao, the same members as the Taobao steps'), which no part holds: the Taobao steps' dao under this module's interface.
using Renrafen.Tool.ComModule.UploadTmallItemStep.IDao;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Dao
{
    /// <summary>
    /// 上传默认值Dao（天猫）
    /// </summary>
    public class FirstSetDefaultValueDao : Renrafen.Tool.ComModule.UploadItemStep.Dao.FirstSetDefaultValueDao, IFirstSetDefaultValueDao
    {
    }
}
