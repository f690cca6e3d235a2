// Stand-in for the vendor's sign-in, user-service and charge (settle accounts) servers: checks logins against a plain user list on 127.0.0.1; every purchase or service check answers unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SignInServer;

internal class UserList
{
	private readonly Dictionary<string, string> _users = new Dictionary<string, string>(StringComparer.Ordinal);

	public static UserList Load(string file)
	{
		UserList userList = new UserList();
		string[] lines = File.ReadAllLines(file, Encoding.UTF8);
		foreach (string rawLine in lines)
		{
			string line = rawLine.Trim();
			if (line.Length != 0 && !line.StartsWith("#"))
			{
				string[] pair = line.Split(new char[2] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
				if (pair.Length == 2)
				{
					userList._users[pair[0]] = pair[1].Trim();
				}
			}
		}
		return userList;
	}

	public bool Check(string userName, string password)
	{
		if (string.IsNullOrEmpty(userName) || password == null || !_users.TryGetValue(userName, out var value))
		{
			return false;
		}
		return password == value || string.Equals(password, Md5(value), StringComparison.OrdinalIgnoreCase);
	}

	private static string Md5(string text)
	{
		using MD5 mD = MD5.Create();
		byte[] array = mD.ComputeHash(Encoding.UTF8.GetBytes(text));
		StringBuilder stringBuilder = new StringBuilder();
		byte[] array2 = array;
		foreach (byte b in array2)
		{
			stringBuilder.Append(b.ToString("X2"));
		}
		return stringBuilder.ToString();
	}
}
