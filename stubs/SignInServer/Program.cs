// Stand-in for the vendor's sign-in, user-service and charge (settle accounts) servers: checks logins against a plain user list on 127.0.0.1; every purchase or service check answers unpaid; the base data (BASEDATA) comes from the files of signin-basedata/
using System;
using System.IO;
using System.Threading;

namespace SignInServer;

internal static class Program
{
	private static int Main(string[] args)
	{
		if (args.Length < 1 || !File.Exists(args[0]))
		{
			Console.Error.WriteLine("usage: SignInServer.exe <usersFile> [port=8766]");
			return 2;
		}
		int port = ((args.Length > 1) ? int.Parse(args[1]) : 8766);
		SignInHttpServer signInHttpServer = new SignInHttpServer(UserList.Load(args[0]), port);
		signInHttpServer.MsgsFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), "signin-msgs.txt");
		signInHttpServer.BaseDataDir = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), "signin-basedata");
		signInHttpServer.Start();
		Console.WriteLine("sign-in stand-in on " + signInHttpServer.Url + " with users of " + Path.GetFullPath(args[0]));
		Thread.Sleep(-1);
		return 0;
	}
}
