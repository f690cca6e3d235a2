// Stand-in for the vendor's sign-in, user-service and charge (settle accounts) servers: checks logins against a plain user list on 127.0.0.1; every purchase or service check answers unpaid; the base data (BASEDATA) comes from the files of signin-basedata/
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
		HttpListenerContext context;
		try
		{
			context = _listener.EndGetContext(ar);
		}
		catch (Exception)
		{
			return;
		}
		_listener.BeginGetContext(OnContext, null);
		try
		{
			NameValueCollection form = ReadForm(context.Request);
			string path = context.Request.Url.AbsolutePath.Trim(new char[1] { '/' });
			string answer = Answer(path, form);
			if (answer == null)
			{
				context.Response.StatusCode = 404;
				answer = "error:no such service " + path;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(answer);
			context.Response.ContentType = "path/plain; charset=utf-8";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + path + " -> " + ((answer.Length > 80) ? answer.Substring(0, 80) : answer));
		}
		catch (Exception value)
		{
			Console.Error.WriteLine(value);
			context.Response.StatusCode = 500;
		}
		finally
		{
			context.Response.Close();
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
			"userservice/getusermsgs" => UserMsgs(form), 
			"basedata" => BaseData(form), 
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
			// express-account registration (settle accounts): the service is not opened, so no
			// account is made
			"api/reg" => Json(new
			{
				Success = false,
				Reason = "未开通运费结算服务"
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

	public string BaseDataDir { get; set; }

	/// <summary>
	/// The vendor's base data (BASEDATA): the rows of the table asked for (TableName) kept in BaseDataDir/&lt;TableName&gt;.txt (first line the
	/// field names joined by '|', then a row a line) after the last row the caller has (LastUpdateId, the row's line number), as the
	/// table's Data element (rows joined by ';'), Base64 of its XML; a table without a file has no rows.
	/// </summary>
	private string BaseData(NameValueCollection form)
	{
		string tableName = form["TableName"] ?? string.Empty;
		int lastId = int.TryParse(form["LastUpdateId"], out int id) ? id : 0;
		string file = Path.Combine(BaseDataDir ?? string.Empty, Path.GetFileName(tableName) + ".txt");
		string[] lines = File.Exists(file) ? File.ReadAllLines(file, Encoding.UTF8) : new string[0];
		string[] rows = lines.Length > 1 ? Array.FindAll(lines, l => l.Length > 0) : new string[0];
		string data = string.Empty;
		if (rows.Length > lastId + 1)
		{
			string xml = "<root><Data tableName=\"" + tableName.ToLowerInvariant() + "\" fieldName=\"" + System.Security.SecurityElement.Escape(rows[0]) + "\">"
				+ System.Security.SecurityElement.Escape(string.Join(";", rows, lastId + 1, rows.Length - lastId - 1)) + "</Data></root>";
			data = Convert.ToBase64String(Encoding.UTF8.GetBytes(xml));
		}
		return Json(new
		{
			LastUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
			LastUpdateId = Math.Max(lastId, rows.Length - 1),
			HasNextPage = false,
			BaseData = data
		});
	}

	private string ApiLogin(NameValueCollection form)
	{
		string userName = form["UserName"];
		string password = form["Password"];
		if (form["Sign"] != null)
		{
			userName = FromBase64(userName);
			password = FromBase64(password);
		}
		if (!_users.Check(userName, password))
		{
			return "error:用户名或密码错误";
		}
		string sequence = Guid.NewGuid().ToString("N");
		lock (_sessions)
		{
			_sessions[sequence] = userName;
		}
		return Json(new
		{
			IsError = false,
			ErrorCode = 0,
			UserName = userName,
			RealName = userName,
			UserLevel = 1,
			UsefulLife = DateTime.Today,
			Sequence = sequence,
			Key = string.Empty,
			IV = string.Empty
		});
	}

	/// <summary>
	/// Messages file beside the user list (signin-msgs.txt), read at each request: one message a line,
	/// "id|msgType|receiver|crtDate|title|content"; the answer holds those of the asked type made after LastUpdateTime.
	/// </summary>
	public string MsgsFile { get; set; }

	private string UserMsgs(NameValueCollection form)
	{
		List<object> msgs = new List<object>();
		DateTime.TryParse(form["LastUpdateTime"], out var since);
		if (MsgsFile != null && File.Exists(MsgsFile))
		{
			foreach (string line in File.ReadAllLines(MsgsFile, Encoding.UTF8))
			{
				string[] cols = line.Split(new char[1] { '|' }, 6);
				if (cols.Length == 6 && !line.StartsWith("#") && cols[1] == (form["MsgType"] ?? string.Empty)
					&& DateTime.TryParse(cols[3], out var crtDate) && crtDate > since)
				{
					msgs.Add(new { Id = int.Parse(cols[0]), Receiver = cols[2], CrtDate = cols[3], Title = cols[4], Content = cols[5] });
				}
			}
		}
		return Json(new
		{
			IsError = false,
			MsgList = msgs,
			LastUpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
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
		string body;
		using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
		{
			body = reader.ReadToEnd();
		}
		NameValueCollection form = HttpUtility.ParseQueryString(request.Url.Query);
		string contentType = request.ContentType ?? string.Empty;
		int boundaryAt = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
		if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) && boundaryAt >= 0)
		{
			ParseMultipart(body, contentType.Substring(boundaryAt + "boundary=".Length).Trim(new char[1] { '"' }), form);
		}
		else if (body.Length > 0)
		{
			form.Add(HttpUtility.ParseQueryString(body, Encoding.UTF8));
		}
		return form;
	}

	internal static void ParseMultipart(string body, string boundary, NameValueCollection form)
	{
		string[] parts = body.Split(new string[1] { "--" + boundary }, StringSplitOptions.RemoveEmptyEntries);
		foreach (string part in parts)
		{
			int nameAt = part.IndexOf("name=\"", StringComparison.Ordinal);
			int bodyAt = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
			if (nameAt >= 0 && bodyAt >= 0)
			{
				nameAt += "name=\"".Length;
				string name = part.Substring(nameAt, part.IndexOf('"', nameAt) - nameAt);
				string value = part.Substring(bodyAt + 4);
				if (value.EndsWith("\r\n"))
				{
					value = value.Substring(0, value.Length - 2);
				}
				form[name] = value;
			}
		}
	}
}
