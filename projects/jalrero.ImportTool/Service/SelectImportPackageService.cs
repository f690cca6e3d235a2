/*
 * Checks a chosen CSV data package and works out which system it came from by reading its header
 * lines. It also lists shops and target systems limited to system ids 1, 2 and 7, counts image
 * files in a picture folder, and passes task creation and lookup to the injected
 * IImportPackageDao. CheckFile runs its checks in order: path given, file exists, .csv extension,
 * recognizable source, then at least one record. It stops at the first failure and puts the
 * message in errMsg. Working out the source through GetFileSysEnum also overwrites the shared
 * _fileEncoding field.
 */
using System.Collections.Generic;
using jalrero.ImportTool.IService;
using Renrafen.ToolBox.Common;

using System;
using System.IO;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.ImportTool.IDao;
namespace jalrero.ImportTool.Service
{
    public class SelectImportpackageService : ISelectImportpackageService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor; the task methods at the end only delegate to it.
        /// </summary>
        private IImportPackageDao _dao;
        /// <summary>
        /// Holds the encoding found by the latest GetFileSysEnum call, and stays Encoding.Default
        /// until a file has been classified.
        /// </summary>
        private Encoding _fileEncoding = Encoding.Default;
        public SelectImportpackageService(IImportPackageDao dao)
        {
            _dao = dao;
        }
        
        /// <summary> 查询店铺
        /// 导入导出时,只能淘宝,拍拍,店铺
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            //没有模版过滤的导入导出店铺加载
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 1, 2, 7 });
        }

        /// <summary> 检查文件
        /// </summary>
        /// <param name="sysEnum">返回文件是来自淘宝还是拍拍</param>
        public bool CheckFile(string fileName, out string errMsg,out SysEnum sysEnum)
        {
            // Both out parameters get defaults first, so every early return leaves them assigned:
            // unknown source and an empty message.
            sysEnum = SysEnum.未知格式文件;
            errMsg = string.Empty;
            if (string.IsNullOrEmpty(fileName))
            {
                errMsg = "请选择数据包文件";
                return false;
            }
            //判断文件是否存在
            if (!File.Exists(fileName))
            {
                errMsg = "选择的文件不存在，请重新选择";
                return false;
            }
            //判断文件格式
            var ext = Path.GetExtension(fileName).ToLower();
            if (ext!=".csv")
            {
                errMsg = "数据包必须为CSV格式";
                return false;
            }
            //判断该文件是来自淘宝还是拍拍

            sysEnum = GetFileSysEnum(fileName);
            if (sysEnum == SysEnum.未知格式文件)
            {
                errMsg = "请选择格式正确的淘宝或拍拍数据包";
                return false;
            }
            var hasRecord = FileHasRecord(fileName);
            if (!hasRecord)
            {
                errMsg = "数据包不能为空，请重新选择";
                return false;
            }
            return true;
        }
        /// <summary> 数据包文件是否有记录
        /// </summary>
        private bool FileHasRecord(string fileName)
        {
            StreamReader reader = null;
            try
            {
                // The first line is taken as the header and the second as the first record, so a
                // file with only a header line counts as empty.
                reader = new StreamReader(fileName, Encoding.Default);
                string text = reader.ReadLine();
                if (string.IsNullOrEmpty(text))
                {
                    return false;
                }
                text = reader.ReadLine();
                if (string.IsNullOrEmpty(text))
                {
                    //第二行为空,说明文件没有记录
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close(); reader.Dispose();
                }
            }
            return true;
        }

        /// <summary> 获取目标系统
        /// </summary>
        public IList<Sys_sysInfo> GetAimSysList(SysEnum sysEnum)
        {
            IList<Sys_sysInfo> list = new List<Sys_sysInfo>();
            //导入导出时,只能淘宝,拍拍,店铺
            var sysList = ToolServer.SysData.GetSysInfos();
            foreach (var sys in sysList)
            {
                if (sys.Id == 1 || sys.Id == 2 || sys.Id == 7)
                {
                    if (sys.Id != (int)sysEnum)
                    {
                        list.Add(sys);
                    }
                }
            }
            return list;
        }

        /// <summary> 获取文件来自淘宝还是拍拍
        /// </summary>
        private SysEnum GetFileSysEnum(string fileName)
        {
            StreamReader reader = null;
            try
            {
                //不能简单的用Default,会引起编码错误
                _fileEncoding = GetFileEncoding(fileName);
                reader = new StreamReader(fileName, _fileEncoding);
             string text = reader.ReadLine();
             if (string.IsNullOrEmpty(text))
                {
                    return SysEnum.未知格式文件;
                }
            //某些文件的第一行为version 1.00或出现\t\t\t,则屏蔽第一行
            string[] array = text.Split(new char[]
			{
				'|',
				'\t',
				','
			});
			// A first line with a single field or containing "version 1.00" is treated as a
			// preamble. Two more lines are read, and the second becomes the column row; for
			// example, "version 1.00", header, column row leaves the column row in array.
			if (array == null || array.Length == 1 || array[0].IndexOf("version 1.00") != -1)
			{
				text = reader.ReadLine();
                text = reader.ReadLine();//读到数据那行作为栏目判断格式是否正确
				array = text.Split(new char[]
				{
					'|',
					'\t',
					','
				});
                if (array == null)
                {
                    return SysEnum.未知格式文件;
                }
                // Inside this branch, "宝贝" in any of the first three fields decides SysEnum.淘宝 at
                // once; otherwise the new array goes on to the checks below.
                if (array[0].IndexOf("宝贝") != -1 || array[1].IndexOf("宝贝") != -1 || array[2].IndexOf("宝贝") != -1)
                {
                    return SysEnum.淘宝;
                }
			}
			// A first field containing "appname" or "loginid" marks another preamble layout. Again
			// two lines are skipped forward, and "产品" in the first three fields gives SysEnum.拍拍.
			if (array[0].IndexOf("appname") != -1 || array[0].IndexOf("loginid") != -1)
			{
				text = reader.ReadLine();
                text = reader.ReadLine();//读到数据那行作为栏目判断格式是否正确
				array = text.Split(new char[]
				{
					'|',
					'\t',
					','
				});
                if (array == null)
                {
                    return SysEnum.未知格式文件;
                }

                if (array[0].IndexOf("产品") != -1 || array[1].IndexOf("产品") != -1 || array[2].IndexOf("产品") != -1)
                {
                    return SysEnum.拍拍;
                }
			}
            if (array == null)
            {
                return SysEnum.未知格式文件;
            }
            // These checks run in fixed order on whatever row array holds now, so a row matching
            // several keywords takes the first: 宝贝, then 商品名称, then 产品.
            if (array[0].IndexOf("宝贝") != -1 || array[1].IndexOf("宝贝") != -1 || array[2].IndexOf("宝贝") != -1)
			{
				return SysEnum.淘宝;
			}            
            if (array[0].IndexOf("商品名称") != -1 || array[1].IndexOf("商品名称") != -1 || array[2].IndexOf("商品名称") != -1)
            {
                return SysEnum.京东;
            }

            if (array[0].IndexOf("产品") != -1 || array[1].IndexOf("产品") != -1 || array[2].IndexOf("产品") != -1)
			{
                return SysEnum.拍拍;
			}
            }
            catch (Exception ex)
            {
                // Read or parse errors are logged and fall through to the unknown result, which
                // CheckFile reports as a wrong format.
                Log.WriteLog(ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close(); reader.Dispose();
                }
            }
            return SysEnum.未知格式文件;
            
        }
        /// <summary> 获取文件编码
        /// </summary>
        private Encoding GetFileEncoding(string fileName)
        {
            Encoding encoding;
            string enuCode = string.Empty;
            // The detector's BodyName is turned back into an Encoding by name; an empty file name
            // or empty name falls back to Encoding.Default.
            if (!string.IsNullOrEmpty(fileName))
            {
                Renrafen.Tool.ComModule.Commom.TxtFileEncoding txtEncoding = new Renrafen.Tool.ComModule.Commom.TxtFileEncoding();
                var enu = txtEncoding.GetEncoding(fileName);
                enuCode = enu.BodyName.ToString();
            }
            if (!string.IsNullOrEmpty(enuCode))
            {
                encoding = Encoding.GetEncoding(enuCode);
            }
            else
            {
                encoding = Encoding.Default;
            }
            return encoding;
        }
        /// <summary> 获取图片数量
        /// </summary>
        public int GetPhotoCnt(string photoPath)
        {
            // A blank or missing folder gives 0 without touching the file system.
            if (string.IsNullOrEmpty(photoPath) || !Directory.Exists(photoPath))
            {
                return 0;
            }
            // Each pattern is counted by its own GetFiles call on the top folder only; subfolders
            // are not searched.
            int number = (Directory.GetFiles(photoPath, "*.jpg").Length + Directory.GetFiles(photoPath, "*.gif").Length + Directory.GetFiles(photoPath, "*.png").Length + Directory.GetFiles(photoPath, "*.tif").Length + Directory.GetFiles(photoPath, "*.jpeg").Length + Directory.GetFiles(photoPath, "*.bmp").Length + Directory.GetFiles(photoPath, "*.tbi").Length + Directory.GetFiles(photoPath, "*.ali").Length);

            return number;
        }

        /// <summary> 创建导入任务
        /// </summary>
        public int CreateImportTask(string csvfilePath, string picfilePath, int shopId, int sysId)
        {
            // Returns the DAO's integer result unchanged; no checks are made on the paths or ids
            // here.
            return _dao.CreateImportTask(csvfilePath, picfilePath, shopId, sysId);
        }
        public Sp_task GetTaskById(int taskId)
        {
            return _dao.GetTaskById(taskId);
        }

        public void UpdateTaskType(int taskId)
        {
            _dao.UpdateTaskType(taskId);
        }
    }
}
