using System.Net;
using System.Text;

namespace Core
{
	public static class Utils
	{
		/// <summary>
		/// Requests host + path + api: a GET when body is null, otherwise a POST of that form body.
		/// Tries up to retry times and returns the reply's text, or an empty string when every try
		/// fails.
		/// </summary>
		public static string RequestWeb(string host, string path, string api, string body, int retry)
		{
			for (int i = 0; i < retry; i++)
			{
				try
				{
					using (WebClient client = new WebClient())
					{
						client.Encoding = Encoding.UTF8;
						if (body == null)
						{
							return client.DownloadString(host + path + api);
						}
						client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
						return client.UploadString(host + path + api, body);
					}
				}
				catch (WebException)
				{
				}
			}
			return "";
		}
	}
}
