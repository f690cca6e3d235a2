// Stand-in for the vendor's sign-in, user-service and charge (settle accounts) servers: checks logins against a plain user list on 127.0.0.1; every purchase or service check answers unpaid.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace SignInServer;

internal class SignInHttpServer
{
	private readonly UserList _users;

	private readonly HttpListener _listener = new HttpListener();

	private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();

	public string Url { get; private set; }

	public SignInHttpServer(UserList users, int port)
	{
		_users = users;
		Url = "http://127.0.0.1:" + port + "/";
		_listener.Prefixes.Add(Url);
	}

	public void Start()
	{
		_listener.Start();
		_listener.BeginGetContext(OnContext, null);
	}

	public void Stop()
	{
		_listener.Stop();
	}

	private void OnContext(IAsyncResult ar)
	{
		HttpListenerContext httpListenerContext;
		try
		{
			httpListenerContext = _listener.EndGetContext(ar);
		}
		catch (Exception)
		{
			return;
		}
		_listener.BeginGetContext(OnContext, null);
		try
		{
			NameValueCollection form = ReadForm(httpListenerContext.Request);
			string text = httpListenerContext.Request.Url.AbsolutePath.Trim(new char[1] { '/' });
			string text2 = Answer(text, form);
			if (text2 == null)
			{
				httpListenerContext.Response.StatusCode = 404;
				text2 = "error:no such service " + text;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(text2);
			httpListenerContext.Response.ContentType = "text/plain; charset=utf-8";
			httpListenerContext.Response.OutputStream.Write(bytes, 0, bytes.Length);
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + text + " -> " + ((text2.Length > 80) ? text2.Substring(0, 80) : text2));
		}
		catch (Exception value)
		{
			Console.Error.WriteLine(value);
			httpListenerContext.Response.StatusCode = 500;
		}
		finally
		{
			httpListenerContext.Response.Close();
		}
	}

	internal string Answer(string path, NameValueCollection form)
	{
		return path.ToLowerInvariant() switch
		{
			"login" => ApiLogin(form), 
			"userservice/getuserservice" => Json(new
			{
				IsError = true,
				ErrorCode = "1006",
				ErrorMessage = "未订购该服务",
				SubErrorCode = "1006",
				SubErrorMessage = "未订购该服务，请先订购"
			}), 
			"userservice/getusermsgs" => Json(new
			{
				IsError = false,
				MsgList = new object[0],
				LastUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
			}), 
			"userservice/getproductasks" => Json(new
			{
				IsError = false,
				ProductAsks = new object[0]
			}), 
			"userservice/onlineconfirm" => KnownSequence(form["Sequence"]) ? Json(new
			{
				IsError = false
			}) : Json(new
			{
				IsError = true,
				ErrorCode = "2",
				ErrorMessage = "会话已失效，请重新登录"
			}), 
			"userservice/addusererrorlog" => Json(new
			{
				IsError = false
			}), 
			"settlement/settlementapiinvoke.json" => Json(new
			{
				Success = false,
				Reason = "未付费，请先购买运费结算服务"
			}), 
			// express-account settlement notice (start page): the account is unsettled, so the
			// notice type is "unpaid" (1) as of now
			"api/kdbalanceaccdountget.ashx" => Json(new
			{
				ErrCode = "0",
				ErrMessage = "未结算",
				MessageType = 1,
				LastUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
			}), 
			// express-account registration lookup: no paid registration is known
			"api/kdnregisterinfoget.ashx" => Json(new
			{
				ErrCode = "0",
				ErrMessage = "",
				response = new object[0]
			}), 
			_ => null, 
		};
	}

	private string ApiLogin(NameValueCollection form)
	{
		string text = form["UserName"];
		string text2 = form["Password"];
		if (form["Sign"] != null)
		{
			text = FromBase64(text);
			text2 = FromBase64(text2);
		}
		if (!_users.Check(text, text2))
		{
			return "error:用户名或密码错误";
		}
		string text3 = Guid.NewGuid().ToString("N");
		lock (_sessions)
		{
			_sessions[text3] = text;
		}
		return Json(new
		{
			IsError = false,
			ErrorCode = 0,
			UserName = text,
			RealName = text,
			UserLevel = 1,
			UsefulLife = DateTime.Today,
			Sequence = text3,
			Key = string.Empty,
			IV = string.Empty
		});
	}

	private bool KnownSequence(string sequence)
	{
		lock (_sessions)
		{
			return !string.IsNullOrEmpty(sequence) && _sessions.ContainsKey(sequence);
		}
	}

	private static string Json(object value)
	{
		return JsonConvert.SerializeObject(value);
	}

	private static string FromBase64(string text)
	{
		try
		{
			return string.IsNullOrEmpty(text) ? text : Encoding.UTF8.GetString(Convert.FromBase64String(text));
		}
		catch (FormatException)
		{
			return text;
		}
	}

	internal static NameValueCollection ReadForm(HttpListenerRequest request)
	{
		string text;
		using (StreamReader streamReader = new StreamReader(request.InputStream, Encoding.UTF8))
		{
			text = streamReader.ReadToEnd();
		}
		NameValueCollection nameValueCollection = HttpUtility.ParseQueryString(request.Url.Query);
		string text2 = request.ContentType ?? string.Empty;
		int num = text2.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
		if (text2.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) && num >= 0)
		{
			ParseMultipart(text, text2.Substring(num + "boundary=".Length).Trim(new char[1] { '"' }), nameValueCollection);
		}
		else if (text.Length > 0)
		{
			nameValueCollection.Add(HttpUtility.ParseQueryString(text, Encoding.UTF8));
		}
		return nameValueCollection;
	}

	internal static void ParseMultipart(string body, string boundary, NameValueCollection form)
	{
		string[] array = body.Split(new string[1] { "--" + boundary }, StringSplitOptions.RemoveEmptyEntries);
		foreach (string text in array)
		{
			int num = text.IndexOf("name=\"", StringComparison.Ordinal);
			int num2 = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
			if (num >= 0 && num2 >= 0)
			{
				num += "name=\"".Length;
				string name = text.Substring(num, text.IndexOf('"', num) - num);
				string text2 = text.Substring(num2 + 4);
				if (text2.EndsWith("\r\n"))
				{
					text2 = text2.Substring(0, text2.Length - 2);
				}
				form[name] = text2;
			}
		}
	}
}
