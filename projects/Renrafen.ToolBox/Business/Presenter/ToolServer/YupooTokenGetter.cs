/*
 * Holds the one Yupoo token for the whole process, together with the user's album list, and
 * obtains both lazily. GetYpToken returns the cached token if one is set. Otherwise it tries the
 * encrypted token and user id from the user config and checks them with a live upload-status call.
 * Only if that fails does it fall back to authorisation, run on the UI thread through InvokeLabel.
 * Whenever a token is accepted the album list is downloaded, and an empty list triggers creation
 * of one default album followed by a single reload, with _lockObj serialising token setup across
 * threads.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Service;
using Open.Yp.Request;
using Open.Yp.Business;
using Open.Yp.Response;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Upgrade;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    /// <summary>
    /// 又拍token获取器
    /// </summary>
    static class YupooTokenGetter
    {
        /// <summary>
        /// 又拍token
        /// </summary>
        private static YpToken _ypToken = null;
        /// <summary>
        /// 异步锁
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// Set while the album list is reloaded after creating an album on this thread.
        /// </summary>
        [ThreadStatic]
        private static bool _reloadingAfterCreate;

        /// <summary>
        /// Replaced wholesale by each successful album download rather than changed in place, so
        /// readers get whatever list was last assigned.
        /// </summary>
        internal static List<Album> AlbumList { get; set; }
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static YupooTokenGetter()
        {
            // Makes AlbumList non-null from the start, so it can be returned before any download
            // has happened.
            AlbumList = new List<Album>();
        }

        /// <summary>
        /// 又拍token
        /// </summary>
        /// <returns></returns>
        internal static YpToken GetYpToken()
        {
            // Fast path without the lock: once set, the token is reused for the life of the
            // process and is not validated again.
            if (_ypToken != null)
            {
                return _ypToken;
            }

            // Both values must be present in the user config for the stored token to be tried; if
            // either is missing, the code goes straight to authorisation.
            string token = ConfigData.GetUserConfig("Yupoo", "Token", "Token");
            string userId = ConfigData.GetUserConfig("Yupoo", "Token", "UserId");

            //从本地获取token
            if (!string.IsNullOrEmpty(token) && !string.IsNullOrEmpty(userId))
            {
                lock (_lockObj)
                {
                    // The stored token is encrypted and must be decrypted before use. Decryption
                    // and validation run under the lock, so only one thread checks the stored
                    // token at a time.
                    string decToken = RijndaelCrypt.DecryptTo(token);//--解密

                    //验证token是否有效
                    if (TokenIsValid(decToken))
                    {
                        // A valid stored token becomes the cached token, and the album list is
                        // downloaded before returning, so the first caller waits for both network
                        // calls.
                        _ypToken = CreateYpToken(decToken, userId);
                        //判断相册是否为空,如果为空,则创建相册
                        DownloadYpAlbumsGetList(_ypToken);

                        return _ypToken;
                    }
                }
            }
            // Reached when a config value is missing or the stored token fails validation;
            // GetYpTokenInternal rechecks the cache, so a token set meanwhile by another thread is
            // reused.
            return GetYpTokenInternal();
        }

        /// <summary>
        /// 获取相册
        /// </summary>
        /// <param name="token">又拍token</param>
        private static void DownloadYpAlbumsGetList(YpToken token)
        {
            // With a null token nothing is downloaded and AlbumList stays as it was.
            if (token == null)
            {
                return ;
            }

            try
            {
                YpAlbums business = new YpAlbums();
                var request = new YpAlbumsGetListRequest();
                request.User_Id = token.UserId;
                // Asks for a single page with Per_Page set to 100; no further pages are requested,
                // so albums beyond that page are not loaded.
                request.Per_Page = "100";
                YpAlbumsGetListResponse response = business.YpAlbumsGetList(request, token);

                // A null or error response leaves AlbumList unchanged and creates nothing. Only a
                // successful response with no result or an empty album list leads to CreateAlbums.
                if (response != null && !response.IsError)
                {

                    if (response.Result != null)
                    {
                        if (response.Result.AlbumList != null && response.Result.AlbumList.Count > 0)
                        {
                            AlbumList = response.Result.AlbumList;
                        }
                        else
                        {
                            CreateAlbums(token);
                        }
                    }
                    else
                    {
                        CreateAlbums(token);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one thrown by CreateAlbums or its reload, is logged and
                // not rethrown, so token retrieval still returns.
                Log.WriteLog("获取又拍相册信息时出现异常", e);
            }
        }

        /// <summary>
        /// Creates one default album then reloads the list once; the reload does not create
        /// another album even if the server again reports no albums.
        /// </summary>
        private static void CreateAlbums(YpToken token)
        {
            // Stops recursion: when the reload after a creation again finds no albums, this
            // returns instead of creating another album. The flag is per thread, so another
            // thread's reload does not block creation here.
            if (_reloadingAfterCreate)
            {
                return;
            }

            YpAlbums business = new YpAlbums();
            YpAlbumsCreateRequest request = new YpAlbumsCreateRequest();
            request.Title = "图片搬家";
            YpAlbumsCreateResponse response = business.YpAlbumsCreate(request, token);

            // On failure the server's message and code are logged when present; for example, Msg
            // "x" with Code 5 gives "x(5)". No reload follows, so AlbumList stays as it was.
            if (response == null || response.IsError)
            {
                string msgErr = string.Empty;
                if (response != null && response.Err != null)
                {
                    msgErr = response.Err.Msg + "(" + response.Err.Code + ")";
                }

                Log.WriteLog("又拍相册为空，且创建相册失败！" + msgErr);

                return;
            }

            // The flag is set only around the reload and cleared in finally, so an exception in
            // the reload cannot leave it set and block later creations on this thread.
            _reloadingAfterCreate = true;
            try
            {
                DownloadYpAlbumsGetList(token);
            }
            finally
            {
                _reloadingAfterCreate = false;
            }
        }

        /// <summary>
        /// 创建又拍token对象
        /// </summary>
        /// <param name="ypToken">又拍token</param>
        /// <returns>又拍token对象</returns>
        private static YpToken CreateYpToken(string ypToken, string userId)
        {
            YpToken token = new YpToken();

            // App key and secret are read from YupooAppInfo at call time, so they must be set
            // before the first token is made. The token and user id are used as given.
            token.AppKey = YupooAppInfo.YpAppKey;
            token.AppSecret = YupooAppInfo.YpSeckey;
            token.Token = ypToken;
            token.UserId = userId;

            return token;
        }

        /// <summary>
        /// 验证token是否有效
        /// </summary>
        /// <param name="ypToken">又拍token</param>
        /// <returns>是否是有效token</returns>
        private static bool TokenIsValid(string ypToken)
        {
            try
            {
                YpPeople business = new YpPeople();
                YpPeopleGetUploadStatusRequest request = new YpPeopleGetUploadStatusRequest();
                // A token counts as valid when an authenticated upload-status call succeeds; this
                // call does not need the user id, so it is passed empty.
                YpPeopleGetUploadStatusResponse response =
                    business.YpPeopleGetUploadStatus(request, CreateYpToken(ypToken, ""));

                if (response == null || response.IsError)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // An exception counts as an invalid token, which sends GetYpToken on to
                // authorisation.
                Log.WriteLog(e);
                return false;
            }
        }
        /// <summary>
        /// 获取授权码
        /// </summary>
        /// <returns>又拍token</returns>
        private static YpToken GetTokenFact()
        {
            YpAuth business = new YpAuth();
            YpAuthGetFrobRequest request = new YpAuthGetFrobRequest();

            //从网页获取
            YpToken token = CreateYpToken("", "");
            string frob = string.Empty;
            // The frob request is tried at most twice, and only the second failure is logged, with
            // the server's message when there is one.
            YpAuthGetFrobResponse response = business.YpAuthGetFrob(request, token);
            if (response != null && !response.IsError)
            {

                frob = response.Frob;
            }
            else
            {
                response = business.YpAuthGetFrob(request, token);
                if (response != null && !response.IsError)
                {

                    frob = response.Frob;
                }
                else
                {
                    if (response != null)
                    {
                        if (response.Err != null)
                        {
                            Log.WriteLog("获取又拍授权码失败，" + response.Err.Msg);
                        }
                        else
                        {
                            Log.WriteLog("获取又拍授权码失败，未知错误");
                        }
                    }
                    else
                    {
                        Log.WriteLog("获取又拍授权码失败，返回空引用");
                    }
                }
            }

            // Without a frob no token can be requested, so the token is returned with empty Token
            // and UserId. GetYpTokenInternal treats an empty Token as failure and does not cache
            // it.
            if (string.IsNullOrEmpty(frob))
            {
                return token;
            }

            //获取又拍token
            YpAuthGetTokenRequest tokenRequest = new YpAuthGetTokenRequest();
            tokenRequest.Frob = frob;
            // On success the same token object is filled with the issued token and user id. A
            // usage count is then reported for the current login user, keyed by the Yupoo user
            // name.
            YpAuthGetTokenResponse tokenResponse = business.YpAuthGetToken(tokenRequest, token);
            if (tokenResponse != null && !tokenResponse.IsError && tokenResponse.Auth != null)
            {
                token.Token = tokenResponse.Auth.Token;
                token.UserId = tokenResponse.Auth.User.Id;
                UpgradeService.UpdateProductUseCount(CurrentLoginUser.Sequence, "Yupoo_" + tokenResponse.Auth.User.UserName);
            }
            else
            {
                // The token request is retried once; a second failure is not logged and leaves
                // Token empty.
                tokenResponse = business.YpAuthGetToken(tokenRequest, token);
                if (tokenResponse != null && !tokenResponse.IsError && tokenResponse.Auth != null)
                {
                    token.Token = tokenResponse.Auth.Token;
                    token.UserId = tokenResponse.Auth.User.Id;
                    UpgradeService.UpdateProductUseCount(CurrentLoginUser.Sequence, "Yupoo_" + tokenResponse.Auth.User.UserName);
                }
            }

            return token;
        }

        /// <summary>
        /// 获取又拍token
        /// </summary>
        /// <returns>又拍token</returns>
        private static YpToken GetYpTokenInternal()
        {
            // Authorisation runs on the UI thread so the lock is never held while waiting for it.
            if (InvokeLabel.InvokeRequired)
            {
                // Re-enters this method on the UI thread and returns its result, so the code
                // below, including the lock, runs on the UI thread.
                return InvokeLabel.Invoke(new GetTokenFactDelegate(GetYpTokenInternal)) as YpToken;
            }

            // Stays null when another thread had already set _ypToken, which then leads to the
            // cached token being returned.
            YpToken Tokenclone = null;
            //获取又拍token
            if (_ypToken == null)
            {
                // Double-checked: the test inside the lock skips authorisation if another caller
                // set the token while this one waited.
                lock (_lockObj)
                {
                    if (_ypToken == null)
                    {

                        //获取授权码
                        if (InvokeLabel.InvokeRequired)
                        {
                            //调用无参方法，返回值YpToken
                            GetTokenFactDelegate d =
                                new GetTokenFactDelegate(GetTokenFact);

                            object objTokenclone = InvokeLabel.Invoke(d);
                            if (objTokenclone != null)
                            {
                                Tokenclone = objTokenclone as YpToken;
                            }
                        }
                        else
                        {
                            // Runs authorisation directly, because this point is reached on the UI
                            // thread.
                            Tokenclone = GetTokenFact();
                        }
                        // Albums are downloaded only for a token that carries a value.
                        if (Tokenclone != null && !string.IsNullOrEmpty(Tokenclone.Token))
                        {
                            DownloadYpAlbumsGetList(Tokenclone);
                        }

                    }
                }
            }

            if (Tokenclone == null)
            {
                // If nothing is cached either, callers get a new token with empty fields instead
                // of null.
                return _ypToken ?? CreateYpToken("", "");
            }
            else
            {
                // A failed authorisation is returned to the caller but not cached, so the next
                // GetYpToken call tries again.
                if (string.IsNullOrEmpty(Tokenclone.Token))
                    return Tokenclone;

                else
                {
                    // The token is cached only here and only when it has a value, which makes
                    // later GetYpToken calls take the fast path.
                    _ypToken = Tokenclone;
                    DownloadYpAlbumsGetList(Tokenclone);
                    return _ypToken;
                }
                    
            }
           
        }
        /// <summary>
        /// Matches both GetTokenFact and GetYpTokenInternal, so one delegate type serves both
        /// UI-thread invocations.
        /// </summary>
        private delegate YpToken GetTokenFactDelegate();
    }
}
