/*
 * Pushes stored mobile descriptions for shop items to Taobao or Tmall through their schema-based
 * incremental update APIs, using up to three background threads. IncrementUpdate splits the online
 * keys and starts workers running Update, which first makes sure every item has an upload task
 * row, then per item fetches update rules, builds fields with GetTaobaoParameters or
 * GetTmallParameters, sends them and records success or the error on that row. Workers share
 * _inExc, _curIndex and _totalCount; events are marshalled onto the thread owning
 * ToolServer.InvokeLabel, and StopUpload clears _inExc.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.IDao;
using jalrero.WirelessDesc.DbEntity;
using Renrafen.ToolBox.Common;
using System.Threading;
using jalrero.WirelessDesc.Common;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Top.Api.Request;
using RENRAFEN.Schema.Fields;
using RENRAFEN.Schema.Values;
using Field = RENRAFEN.Schema.Fields.Field;

namespace jalrero.WirelessDesc.Service
{
    public class UploadItemBarService : IUploadItemBarService, IServiceBase
    {
        /// <summary>
        /// Set true by IncrementUpdate and cleared by StopUpload; workers read it before each item,
        /// so a stop takes effect between items, not during a request.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Number of items finished across all workers; it is only incremented inside a lock on
        /// _lockObj and is compared with _totalCount to decide when the run is complete.
        /// </summary>
        private int _curIndex;
        private int _totalCount;
        private ICreateResultDao _createResultDao;

        /// <summary>
        /// Static, so every instance of this service shares the same lock for its progress counter
        /// updates.
        /// </summary>
        private static object _lockObj = new object();
        public UploadItemBarService(ICreateResultDao CreateResultDao)
        {
            _createResultDao = CreateResultDao;
        }
       
        /// <summary>
        /// Returns as soon as the threads are started; results arrive only through the progress and
        /// finished events.
        /// </summary>
        public void IncrementUpdate(List<string> onlinekeyList)
        {
            // A null or empty list still raises the finished event, so a listener waiting for
            // completion is not left waiting.
            if (onlinekeyList == null || onlinekeyList.Count <= 0)
            {
                FireConvertFinishedSafe();
                return;
            }
            
            IList<string> list1 = new List<string>();
            IList<string> list2 = new List<string>();
            IList<string> list3 = new List<string>();
            // Round-robin split by index: with 7 keys, list1 gets indices 0, 3, 6, list2 gets 1, 4
            // and list3 gets 2, 5.
            for (int i = 0; i < onlinekeyList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    list1.Add(onlinekeyList[i]);
                }
                else if (i % 3 == 1)
                {
                    list2.Add(onlinekeyList[i]);
                }
                else
                {
                    list3.Add(onlinekeyList[i]);
                }
            }
            // Counters and the run flag are reset before any worker starts, so no thread reads
            // values left over from an earlier run.
            _totalCount = onlinekeyList.Count;
            _inExc = true;
            _curIndex = 0;
            // Background threads are started only for non-empty lists, so fewer than three keys
            // start fewer threads.
            if (list1.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(Update));
                thread.IsBackground = true;
                thread.Start(list1);
            }
            if (list2.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(Update));
                thread.IsBackground = true;
                thread.Start(list2);
            }
            if (list3.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(Update));
                thread.IsBackground = true;
                thread.Start(list3);
            }

        }


        /// <summary>
        /// Worker body run on its own thread for one slice of online keys; a parameter that is not
        /// a List&lt;string&gt; is treated as an empty slice.
        /// </summary>
        public void Update(object parm)
        {
            try
            {
                Renrafen.ToolBox.DbEntity.Sys_shop shop = null;
                List<string> listOnlineKey = parm as List<string>;
                if (listOnlineKey == null || listOnlineKey.Count <= 0)
                {
                    FireConvertFinishedSafe();
                    return;
                }
                // First pass: every item found without an upload task row gets one with state 0
                // and an empty message, so the lookups by item id in the second pass find a row to
                // update.
                foreach (string onlinekey in listOnlineKey)
                {
                    Sp_item item = _createResultDao.GetSpItem(onlinekey);
                    if (item == null)
                    {
                        continue;
                    }
                    Sp_uploadTaskDetail taskDetail = _createResultDao.GetTaskDetailByItemId(item.Id);
                    if (taskDetail == null)
                    {
                        AddUploadTaskDetail(0, "",item);
                    }
                }
                // Second pass: one upload per item, in list order.
                foreach (string onlinekey in listOnlineKey)
                {
                    if (!_inExc)
                    {
                        FireConvertFinishedSafe();
                        return;
                    }

                    Sp_item item = _createResultDao.GetSpItem(onlinekey);
                    if (item != null)
                    {
                        // The category comes from the item's stored sort keys; without a sort it
                        // becomes "0".
                        Renrafen.ToolBox.DbEntity.Sys_sysSort sysSort = GetCategoryId(item.Id);
                        string categoryId = string.Empty;
                        if (sysSort != null)
                        {
                            categoryId = sysSort.Keys;
                        }
                        else
                        {
                            categoryId = "0";
                        }
                        // The shop is looked up once per worker from the first item found, and its
                        // Istmall flag then decides the API branch for every later item in this
                        // slice.
                        if (shop == null)
                        {
                            shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(item.Shopid);
                        }

                        // Raises progress before the upload without changing the count, so
                        // listeners see the current totals while this item is sent.
                        FireProgressChangedSafe();
                        // Istmall equal to 0 uses the Taobao item schema calls and the
                        // descForMobile field; any other value uses the Tmall calls and the
                        // wap_desc field.
                        if (shop.Istmall == 0)
                        {
                            ItemIncrementUpdateSchemaGetRequest inc_request = new ItemIncrementUpdateSchemaGetRequest();
                            inc_request.ItemId = DataConvert.ToLong(item.Onlinekey);
                            inc_request.CategoryId = DataConvert.ToLong(categoryId);

                            var schemaResponse = Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.ItemIncrementUpdateSchemaGet(inc_request, item.Shopid);
                            // On a rules error the message is stored on the item's row, finished
                            // is raised and this worker returns, leaving the rest of its slice
                            // unsent; other workers carry on.
                            if (schemaResponse.IsError)
                            {
                                Renrafen.CommonUtil.Log.WriteLog(schemaResponse.Body);
                                Sp_uploadTaskDetail tt = _createResultDao.GetTaskDetailByItemId(item.Id);
                                tt.Uploadfailmsg = schemaResponse.SubErrMsg;
                                _createResultDao.UpdateTaskDetail(tt);
                                FireConvertFinishedSafe();
                                return;
                            }

                            // The parsed rules map field ids to schema fields; the parameter
                            // builders look fields up in it by id.
                            IDictionary<string, RENRAFEN.Schema.Fields.Field> uploadItemId2Field = RENRAFEN.Schema.Factory.SchemaReader.ReadXmlForMap(schemaResponse.UpdateRules);
                            var fieldList = GetTaobaoParameters(uploadItemId2Field, item);
                            ItemSchemaIncrementUpdateRequest ins_request = new ItemSchemaIncrementUpdateRequest();
                            ins_request.ItemId = DataConvert.ToLong(item.Onlinekey);
                            ins_request.CategoryId = DataConvert.ToLong(categoryId);
                            ins_request.Parameters = RENRAFEN.Schema.Factory.SchemaWriter.WriteParamXmlString(fieldList);
                            var response = Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.ItemSchemaIncrementUpdate(ins_request, item.Shopid);
                            // When the response is null the row is left as it was, but the counter
                            // below still advances.
                            if (response != null)
                            {
                                if (!response.IsError)
                                {
                                    Sp_uploadTaskDetail taskDetail = _createResultDao.GetTaskDetailByItemId(item.Id);
                                    // Uploadstate 1 marks a successful upload; a failure instead
                                    // keeps the state and stores SubErrMsg.
                                    taskDetail.Uploadstate = 1;
                                    _createResultDao.UpdateTaskDetail(taskDetail);
                                }
                                else
                                {
                                    Renrafen.CommonUtil.Log.WriteLog(response.Body);
                                    Sp_uploadTaskDetail taskDetail = _createResultDao.GetTaskDetailByItemId(item.Id);
                                    taskDetail.Uploadfailmsg = response.SubErrMsg;
                                    _createResultDao.UpdateTaskDetail(taskDetail);
                                }
                            }
                            // Increment and notify under the shared lock so two workers cannot
                            // lose an increment; the increment that brings _curIndex to
                            // _totalCount makes FireProgressChanged raise the finished event.
                            lock (_lockObj)
                            {
                                _curIndex++;
                                FireProgressChangedSafe();
                            }
                        }
                        else
                        {
                            // The Tmall rules request carries only the item id; the category id
                            // worked out above is not sent.
                            TmallItemIncrementUpdateSchemaGetRequest req = new TmallItemIncrementUpdateSchemaGetRequest();
                            req.ItemId = Convert.ToInt64(item.Onlinekey);
                            var resp = Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.TmallItemIncrementUpdateSchemaGet(req, item.Shopid);
                            if (resp.IsError)
                            {
                                Renrafen.CommonUtil.Log.WriteLog(resp.Body);
                                Sp_uploadTaskDetail tt = _createResultDao.GetTaskDetailByItemId(item.Id);
                                tt.Uploadfailmsg = resp.SubErrMsg;
                                _createResultDao.UpdateTaskDetail(tt);
                                FireConvertFinishedSafe();
                                return;
                            }

                            // Tmall returns its rules in UpdateItemResult rather than UpdateRules,
                            // but they are parsed the same way.
                            IDictionary<string, RENRAFEN.Schema.Fields.Field> uploadItemId2Field = RENRAFEN.Schema.Factory.SchemaReader.ReadXmlForMap(resp.UpdateItemResult);
                            var fieldList = GetTmallParameters(uploadItemId2Field, item);
                            TmallItemSchemaIncrementUpdateRequest request = new TmallItemSchemaIncrementUpdateRequest();
                            request.ItemId = Convert.ToInt64(item.Onlinekey);
                            request.XmlData = RENRAFEN.Schema.Factory.SchemaWriter.WriteParamXmlString(fieldList);
                            var response = Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.TmallItemSchemaIncrementUpdate(request, item.Shopid);
                            if (response != null)
                            {
                                if (!response.IsError)
                                {
                                    Sp_uploadTaskDetail taskDetail = _createResultDao.GetTaskDetailByItemId(item.Id);
                                    taskDetail.Uploadstate = 1;
                                    _createResultDao.UpdateTaskDetail(taskDetail);
                                }
                                else
                                {
                                    Renrafen.CommonUtil.Log.WriteLog(response.Body);
                                    Sp_uploadTaskDetail taskDetail = _createResultDao.GetTaskDetailByItemId(item.Id);
                                    taskDetail.Uploadfailmsg = response.SubErrMsg;
                                    _createResultDao.UpdateTaskDetail(taskDetail);
                                }
                            }
                            lock (_lockObj)
                            {
                                _curIndex++;
                                FireProgressChangedSafe();
                            }
                        }
                    }
                    else
                    {
                        // An online key with no stored item still counts as done, so the counter
                        // can still reach _totalCount.
                        lock (_lockObj)
                        {
                            _curIndex++;
                            FireProgressChangedSafe();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception logs the error and raises finished; this worker's remaining items
                // are skipped.
                Renrafen.CommonUtil.Log.WriteLog("增量更新手机详情失败", ex);
                FireConvertFinishedSafe();
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }
        
        /// <summary>
        /// Two lookups: the DAO entity for the item gives Syssortid, which is then resolved to a
        /// sort; returns null when no entity exists or the sort lookup gives none.
        /// </summary>
        public Renrafen.ToolBox.DbEntity.Sys_sysSort GetCategoryId(int itemId)
        {
            var entity = _createResultDao.GetEntityByItemId(itemId);
            Renrafen.ToolBox.DbEntity.Sys_sysSort sysSort = null;
            if (entity != null)
            {
                sysSort = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetSortById(entity.Syssortid);
            }
            return sysSort;
        }

        #region 更新商品详情
        /// <summary>
        /// Builds the Tmall parameter list: a wap_desc complex field filled from the item's stored
        /// description and an update_fields check field naming it; each is added only if present in
        /// the rules, so the list can be empty.
        /// </summary>
        private List<RENRAFEN.Schema.Fields.Field> GetTmallParameters(IDictionary<string, RENRAFEN.Schema.Fields.Field> uploadItemId2Field, Sp_item item)
        {
            List<RENRAFEN.Schema.Fields.Field> fieldList = new List<RENRAFEN.Schema.Fields.Field>();
            if (uploadItemId2Field.ContainsKey("wap_desc"))
            {
                var complexField = uploadItemId2Field["wap_desc"] as ComplexField;
                // A new field copies only Id and Name from the rules field; its value is built
                // below from the description text.
                var wirelessDescField = new ComplexField
                {
                    Id = complexField.Id,
                    Name = complexField.Name
                };
                fieldList.Add(wirelessDescField);
                string wirelessDescText = string.Empty;

                // When no description is stored or it is empty, the text stays empty, nothing
                // matches below, and the field is sent with an empty value.
                Sp_wirelessDesc wirelessDesc = _createResultDao.GetWirelessDesc(item.Id);
                if (wirelessDesc != null && !string.IsNullOrEmpty(wirelessDesc.Wireless_desc))
                {
                    wirelessDescText = GetNewWareless(wirelessDesc.Wireless_desc, item.Shopid);
                }

                ComplexValue wirelessDescComplexValue = new ComplexValue();
                List<Field> multiFieldList = complexField.GetFieldList();
                Field shortDescField = multiFieldList.Find(f => f.Id == "wap_desc_summary");
                Field contentField = multiFieldList.Find(f => f.Id == "wap_desc_content");

                string shortDescText = string.Empty;
                // The pattern is greedy, case-insensitive and lets . cross newlines:
                // "<shortDesc>a</shortDesc>x<shortDesc>b</shortDesc>" yields
                // "a</shortDesc>x<shortDesc>b".
                Regex r = new Regex(@"(?is)<shortDesc>(?<shortDesc>.*)</shortDesc>", RegexOptions.Multiline | RegexOptions.Compiled);
                Match match = r.Match(wirelessDescText);
                if (match.Success)
                {
                    shortDescText = match.Groups["shortDesc"].Value;
                }

                // A summary of 1 to 140 characters is set; a longer one is dropped entirely, not
                // shortened.
                if (shortDescText.Length > 0 && shortDescText.Length <= 140 && shortDescField != null)
                {
                    wirelessDescComplexValue.SetInputFieldValue(shortDescField.Id, shortDescText);
                }

                if (contentField != null)
                {
                    List<ComplexValue> wirelessDescContentComplexValue = new List<ComplexValue>();
                    // Matches each txt or img element lazily, and \k<tag> makes the closing tag
                    // match the opening one: "<txt>Hi</txt><img src=x>a.jpg</img>" yields two
                    // matches, "Hi" and "a.jpg".
                    Regex textR = new Regex(@"(?is)<(?<tag>txt|img)[^>]*>(?<txt>.*?)</\k<tag>>", RegexOptions.Multiline | RegexOptions.Compiled);
                    MatchCollection textMatches = textR.Matches(wirelessDescText);
                    foreach (Match textMatch in textMatches)
                    {
                        string textValue = textMatch.Groups["txt"].Value;
                        // Elements with empty content add no entry.
                        if (!string.IsNullOrEmpty(textValue))
                        {
                            ComplexValue tempComplexValue = new ComplexValue();
                            // The tag name is compared in lowercase, so img in any case becomes
                            // "image" and txt becomes "text".
                            tempComplexValue.SetSingleCheckFieldValue("wap_desc_content_type", new Value(textMatch.Groups["tag"].Value.ToLower() == "img" ? "image" : "text"));
                            tempComplexValue.SetInputFieldValue("wap_desc_content_content", textValue);
                            wirelessDescContentComplexValue.Add(tempComplexValue);
                        }
                    }

                    wirelessDescComplexValue.SetMultiComplexFieldValues(contentField.Id, wirelessDescContentComplexValue);
                }

                wirelessDescField.SetComplexValue(wirelessDescComplexValue);
            }

            // The update_fields value lists only wap_desc, so the incremental update changes just
            // the mobile description.
            if (uploadItemId2Field.ContainsKey("update_fields"))
            {
                var multiCheckField = uploadItemId2Field["update_fields"] as MultiCheckField;

                var updateFieldsModuleField = new MultiCheckField
                {
                    Id = multiCheckField.Id,
                    Name = multiCheckField.Name
                };
                fieldList.Add(updateFieldsModuleField);

                List<string> updateFieldList = new List<string>();
                updateFieldList.Add("wap_desc");

                List<Value> updateFieldValues = new List<Value>();
                foreach (var updateField in updateFieldList)
                {
                    updateFieldValues.Add(new Value(updateField));
                }
                updateFieldsModuleField.SetValues(updateFieldValues);
                // Values and default are both set from the same single-entry list.
                updateFieldsModuleField.SetDefaultValue(updateFieldList);
            }

            return fieldList;
        }
        #endregion

        #region 更新商品描述
        /// <summary>
        /// Same build as GetTmallParameters, but with Taobao ids: descForMobile for the complex
        /// field, shortDesc and content for its parts, and type and value for each content entry.
        /// </summary>
        private List<RENRAFEN.Schema.Fields.Field> GetTaobaoParameters(IDictionary<string, RENRAFEN.Schema.Fields.Field> uploadItemId2Field, Sp_item item)
        {
            List<RENRAFEN.Schema.Fields.Field> fieldList = new List<RENRAFEN.Schema.Fields.Field>();
            if (uploadItemId2Field.ContainsKey("descForMobile"))
            {
                var complexField = uploadItemId2Field["descForMobile"] as ComplexField;
                var wirelessDescField = new ComplexField
                {
                    Id = complexField.Id,
                    Name = complexField.Name
                };
                fieldList.Add(wirelessDescField);
                string wirelessDescText = string.Empty;

                Sp_wirelessDesc wirelessDesc = _createResultDao.GetWirelessDesc(item.Id);
                if (wirelessDesc != null && !string.IsNullOrEmpty(wirelessDesc.Wireless_desc))
                {
                    wirelessDescText = GetNewWareless(wirelessDesc.Wireless_desc, item.Shopid);
                }

                ComplexValue wirelessDescComplexValue = new ComplexValue();
                List<Field> multiFieldList = complexField.GetFieldList();
                Field shortDescField = multiFieldList.Find(f => f.Id == "shortDesc");
                Field contentField = multiFieldList.Find(f => f.Id == "content");

                string shortDescText = string.Empty;
                Regex r = new Regex(@"(?is)<shortDesc>(?<shortDesc>.*)</shortDesc>", RegexOptions.Multiline | RegexOptions.Compiled);
                Match match = r.Match(wirelessDescText);
                if (match.Success)
                {
                    shortDescText = match.Groups["shortDesc"].Value;
                }

                if (shortDescText.Length > 0 && shortDescText.Length <= 140 && shortDescField != null)
                {
                    wirelessDescComplexValue.SetInputFieldValue(shortDescField.Id, shortDescText);
                }

                if (contentField != null)
                {
                    List<ComplexValue> wirelessDescContentComplexValue = new List<ComplexValue>();
                    Regex textR = new Regex(@"(?is)<(?<tag>txt|img)[^>]*>(?<txt>.*?)</\k<tag>>", RegexOptions.Multiline | RegexOptions.Compiled);
                    MatchCollection textMatches = textR.Matches(wirelessDescText);
                    foreach (Match textMatch in textMatches)
                    {
                        string textValue = textMatch.Groups["txt"].Value;
                        if (!string.IsNullOrEmpty(textValue))
                        {
                            ComplexValue tempComplexValue = new ComplexValue();
                            tempComplexValue.SetSingleCheckFieldValue("type", new Value(textMatch.Groups["tag"].Value.ToLower() == "img" ? "image" : "text"));
                            tempComplexValue.SetInputFieldValue("value", textValue);
                            wirelessDescContentComplexValue.Add(tempComplexValue);
                        }
                    }

                    wirelessDescComplexValue.SetMultiComplexFieldValues(contentField.Id, wirelessDescContentComplexValue);
                }

                wirelessDescField.SetComplexValue(wirelessDescComplexValue);
            }

            if (uploadItemId2Field.ContainsKey("update_fields"))
            {
                var multiCheckField = uploadItemId2Field["update_fields"] as MultiCheckField;

                var updateFieldsModuleField = new MultiCheckField
                {
                    Id = multiCheckField.Id,
                    Name = multiCheckField.Name
                };
                fieldList.Add(updateFieldsModuleField);

                List<string> updateFieldList = new List<string>();
                // Only descForMobile is named as updated, limiting the Taobao update to the mobile
                // description.
                updateFieldList.Add("descForMobile");

                List<Value> updateFieldValues = new List<Value>();
                foreach (var updateField in updateFieldList)
                {
                    updateFieldValues.Add(new Value(updateField));
                }
                updateFieldsModuleField.SetValues(updateFieldValues);
                updateFieldsModuleField.SetDefaultValue(updateFieldList);
            }

            return fieldList;
        }

        #endregion

        /// <summary>
        /// Creates an upload task row for the item with the given state and message; shop id and
        /// name come from a shop lookup, and creation, completion and modify times are all set to
        /// now.
        /// </summary>
        private void AddUploadTaskDetail(int state, string failmsg,Sp_item item)
        {
                Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(item.Shopid);
                Sp_uploadTaskDetail taskDetail = new Sp_uploadTaskDetail
                {
                    Sysid = shop.Sysid,
                    Shopid = item.Shopid,
                    Shopname = shop.Name,
                    Uploadtype = 1,
                    Uploadtypename = "编辑手机详情",
                    Uploadstate = state,
                    Uploadfailmsg = failmsg,
                    Createtime = DateTime.Now,
                    Completedtime = DateTime.Now,
                    Modifytime = DateTime.Now,
                    Del = 0,
                    Itemid = item.Id,
                    Itemname = item.Name,
                    Taskid = item.Taskid
                };
                _createResultDao.AddUploadTask(taskDetail);

        }
        /// <summary>
        /// The text first goes through MovePictureToTaobao.MoveWirelessDesc with the shop id, and
        /// video embeds are stripped from that result.
        /// </summary>
        protected string GetNewWareless(string wareless,int shopId)
        {
            string wirelessDesc = wareless;

            //移动资源文件并更换
            wirelessDesc = MovePictureToTaobao.MoveWirelessDesc(wareless, shopId);

            wirelessDesc = ClearVedio(wirelessDesc);

            return wirelessDesc;
        }
         /// <summary>
        /// 替换代码片段
        /// </summary>
        private string ClearVedio(string content)
        {
            // Removes EMBED elements, in any case, whose opening tag contains video.taobao and
            // whose body is only whitespace; other embeds are kept.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"(?is)<EMBED[^<>]*video.taobao[^<>]*>\s*?</EMBED>");
            return r.Replace(content, "");
        }
        #region UploadItemBarService Members

       
        /// <summary>
        /// Raised with the current count and a message giving total, uploaded and remaining counts.
        /// </summary>
        public event jalrero.WirelessDesc.IService.UploadItemProgressChanged UploadItemProgressChanged;

        /// <summary>
        /// Raised on completion and also when a worker stops early, so it can fire more than once
        /// per run.
        /// </summary>
        public event jalrero.WirelessDesc.IPresenter.UploadItemFinished UploadItemFinished;

        /// <summary>
        /// Message example: with _totalCount 10 and _curIndex 4, it reports 10 total, 4 uploaded
        /// and 6 remaining; when the count has reached the total, finished is raised too.
        /// </summary>
        private void FireProgressChanged()
        {
                if (UploadItemProgressChanged != null)
                {
                    UploadItemProgressChanged(_curIndex, "共 " + _totalCount + " 条商品,已上传 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
                }

                if (_curIndex >= _totalCount)
                {
                    FireConvertFinishedSafe();
                }
        }
        /// <summary>
        /// When called off the thread that owns InvokeLabel, the call is run on that thread through
        /// Invoke, so handlers can update the UI; otherwise it runs directly.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fireDel = new FireProgressChangedDel(FireProgressChanged);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fireDel, null);
            }
            else
            {
                FireProgressChanged();
            }
        }
        private void FireConvertFinished()
        {
            if (UploadItemFinished != null)
            {
                UploadItemFinished();
            }
        }
        /// <summary>
        /// Same thread marshalling as FireProgressChangedSafe, for the finished event.
        /// </summary>
        private void FireConvertFinishedSafe()
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireConvertFinishedDel fireDel = new FireConvertFinishedDel(FireConvertFinished);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fireDel, null);
            }
            else
            {
                FireConvertFinished();
            }
        }

        #endregion

        /// <summary>
        /// Only clears the flag: requests already in flight complete, and each worker raises
        /// finished when it next checks the flag.
        /// </summary>
        public void StopUpload()
        {
            _inExc = false;
        }
        private delegate void FireProgressChangedDel();

        private delegate void FireConvertFinishedDel();
    }
}
