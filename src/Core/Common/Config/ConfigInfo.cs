using System;
using System.IO;
using Newtonsoft.Json;

namespace Core.Common.Config
{
	/// <summary>
	/// The program's settings, read once from settings.json beside the program; they can be set at
	/// run time.
	/// </summary>
	public sealed class ConfigInfo
	{
		public static readonly ConfigInfo Value = JsonConvert.DeserializeObject<ConfigInfo>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json")));
		public string ElyHost { get; set; }
		public string ElyPath { get; set; }
		public string ElyApi { get; set; }
		/// <summary>
		/// The sign-in service that Core.Login asks.
		/// </summary>
		public string LoginHost { get; set; }
	}
}
