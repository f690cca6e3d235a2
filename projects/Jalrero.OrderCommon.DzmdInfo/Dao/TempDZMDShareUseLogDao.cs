/*
 * Keeps share records in the Bill_tempDZMDShareUseLog table and sends them to a server in the
 * background. UploadShare starts a background thread running UploadSharePrint(), which reads the
 * table in pages, passes each record's shareInfo to the retrying UploadSharePrint(string) and
 * deletes each record the server accepts. An empty string from GetResponse.UploadSharePrint counts
 * as success, and anything else as an error message. The list, insert-or-update and delete methods
 * log their failures instead of throwing, and the list method returns null when its query fails,
 * which ends the upload loop.
 */
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DzmdInfo.Dao
{
    /// <summary>
    /// 这个类用于新运行模式下，分享取号记录处理的
    /// </summary>
    public class TempDZMDShareUseLogDao : CommonBaseDao, ITempDZMDShareUseLogDao
    {

        /// <summary>
        /// 获取分享取号信息表的全部数据
        /// </summary>
        public int GetTempDZMDShareUseLogListCount()
        {
            string sql = "select Count(id) from Bill_tempDZMDShareUseLog";

            return this.Session.ExecuteScalarToInt(sql);
        }

        /// <summary>
        /// 获取分享取号信息表的全部数据
        /// </summary>
        public IList<Bill_tempDZMDShareUseLog> GetTempDZMDShareUseLogList(string sqlWhere, object[] param, int pageIndex, int pageSize)
        {
            IList<Bill_tempDZMDShareUseLog> tempDZMDShareUseLogList = null;
            try
            {
                // Returns null, not an empty list, when the query throws.
                tempDZMDShareUseLogList = this.Session.GetEntityListByWhere<Bill_tempDZMDShareUseLog>(sqlWhere, param, pageIndex, pageSize);
            }
            catch (Exception exc)
            {
                Log.WriteLog("获取分享取号信息表的所有数据报错，" + exc);
            }
            return tempDZMDShareUseLogList;
        }

        /// <summary>
        /// 添加一条记录
        /// </summary>
        public void InsertOrUpdate(Bill_tempDZMDShareUseLog tempDZMDShareUseLog)
        {
            try
            {
                this.Session.InsertOrUpdateByKey<Bill_tempDZMDShareUseLog>(tempDZMDShareUseLog);
            }
            catch (Exception exc)
            {
                Log.WriteLog("添加/修改分享取号信息报错，" + exc.Message);
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public void Delete(int id)
        {
            try
            {
                this.Session.DeleteByWhere<Bill_tempDZMDShareUseLog>(" id={0}", id);
            }
            catch (Exception exc)
            {
                Log.WriteLog("删除分享取号信息报错，" + exc.Message);
            }
        }

        /// <summary>
        /// 上传
        /// </summary>
        public void UploadShare()
        {
            try
            {
                // As a background thread, it does not keep the process alive, so an upload can
                // stop partway when the process exits. The catch here covers only creating and
                // starting the thread, not errors raised inside it.
                System.Threading.Thread uploadT = new System.Threading.Thread(new System.Threading.ThreadStart(UploadSharePrint));
                uploadT.IsBackground = true;
                uploadT.Start();
            }
            catch (Exception exc)
            {
                Log.WriteLog("上传分享取号的信息到服务器报错，" + exc);
            }
        }

        /// <summary>
        /// 上传分享取号的信息到服务器
        /// </summary>
        public void UploadSharePrint()
        {
            // Set when an upload fails or a delete throws; either one ends the outer loop after
            // the current pass.
            bool isSucceed = false;
            // Works in pages of 5000 records. Each record that uploads is deleted, so the next
            // pass reads what is left. The loop ends when nothing is left, an upload or delete fails,
            // or a pass deletes nothing.
            while (true)
            {
                //获取分享取号记录的信息
                IList<Bill_tempDZMDShareUseLog> listBill_tempDZMDShareUseLog = GetTempDZMDShareUseLogList(string.Empty, new object[] { }, 1, 5000);
                if (listBill_tempDZMDShareUseLog != null && listBill_tempDZMDShareUseLog.Count > 0)
                {
                    bool isDeleted = false;
                    foreach (Bill_tempDZMDShareUseLog bill_tempDZMDShareUseLog in listBill_tempDZMDShareUseLog)
                    {
                        // Records with an empty shareInfo are never deleted. If they are the only
                        // ones left, the pass deletes nothing and the loop ends.
                        if (!string.IsNullOrEmpty(bill_tempDZMDShareUseLog.shareInfo))
                        {
                            //上传取号记录
                            string uploadResult = UploadSharePrint(bill_tempDZMDShareUseLog.shareInfo);
                            // An empty result means the server accepted the record, so it is
                            // removed locally. A non-empty result stops this pass without deleting
                            // the record, which stays for a later UploadShare.
                            if (string.IsNullOrEmpty(uploadResult))
                            {
                                //删除取号记录
                                try
                                {
                                    this.Session.DeleteByWhere<Bill_tempDZMDShareUseLog>(" id={0}", bill_tempDZMDShareUseLog.Id);
                                    isDeleted = true;
                                }
                                catch (Exception exc)
                                {
                                    Log.WriteLog("删除分享取号信息报错，" + exc.Message);
                                    isSucceed = true;
                                    // The break leaves only the foreach. If an earlier record of
                                    // this pass was already deleted, isSucceed is what stops the
                                    // while loop.
                                    break;
                                }
                            }
                            else
                            {
                                isSucceed = true;
                                break;
                            }
                        }
                    }
                    if (!isDeleted)
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
                if (isSucceed)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 上传分享取号的
        /// </summary>
        public string UploadSharePrint(string shareInfo)
        {
            string resultInfo = string.Empty;

            // Makes at most three attempts, pausing 100 ms after each failed one, the last
            // included. For example, an error followed by an empty result returns the empty string
            // after two calls, while three errors return the third message.
            for (int i = 0; i < 3; i++)
            {
                resultInfo = GetResponse.UploadSharePrint(shareInfo);
                if (string.IsNullOrEmpty(resultInfo))
                {
                    break;
                }
                else
                {
                    Log.WriteLog("上传失败" + (i + 1) + "次，" + resultInfo);
                    System.Threading.Thread.Sleep(100);
                }
            }

            return resultInfo;
        }

    }
}
