using System;
using System.IO;
using System.Linq;
using Core.Common.Config;
using Core.entity;
using Newtonsoft.Json;

namespace Core
{
	public static class Login
	{
		/// <summary>
		/// Null when the sign-in service gives no reply.
		/// </summary>
		public static LoginUrl GetLoginUrl()
		{
			return JsonConvert.DeserializeObject<LoginUrl>(Utils.RequestWeb(ConfigInfo.Value.LoginHost, "/login/", "url", null, 3));
		}
		public static LoginInfo GetLoginInfo(string oauthKey, string goUrl)
		{
			string body = "oauthKey=" + Uri.EscapeDataString(oauthKey) + "&goUrl=" + Uri.EscapeDataString(goUrl);
			return JsonConvert.DeserializeObject<LoginInfo>(Utils.RequestWeb(ConfigInfo.Value.LoginHost, "/login/", "info", body, 3));
		}
		/// <summary>
		/// Saves the name=value pairs of the url's query, one a line, to the cookie file beside the
		/// program. False when the url carries none or the file cannot be written.
		/// </summary>
		public static bool SaveLoginInfoCookies(string url)
		{
			string[] cookies = new Uri(url).Query.TrimStart('?').Split('&').Where(pair => pair.IndexOf('=') > 0).ToArray();
			if (cookies.Length == 0)
			{
				return false;
			}
			try
			{
				File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cookies.txt"), cookies);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
