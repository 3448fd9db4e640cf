// Stand-in for the two web services that the client asks, the location service and the QR
// sign-in service, on an HttpListener bound to 127.0.0.1 only.
// Start: dotnet run --project stubs -- PORT [KEY_LIFETIME_SECONDS] (180 when not given).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public sealed class StubServer
{
	/// <summary>
	/// Address prefix to the location fields answered for a caller in that range.
	/// </summary>
	private static readonly Dictionary<string, Dictionary<string, object>> Locations = new Dictionary<string, Dictionary<string, object>>
	{
		["127."] = new Dictionary<string, object> { ["city"] = "Localhost", ["country"] = "Loopback", ["country_code"] = 127, ["isp"] = "loopback", ["latitude"] = 1.5f, ["longitude"] = 2.5f, ["province"] = "This machine", ["zone_id"] = 127000000001L },
		["192.168."] = new Dictionary<string, object> { ["city"] = "Home", ["country"] = "Private network", ["country_code"] = 192, ["isp"] = "lan", ["latitude"] = 3.5f, ["longitude"] = 4.5f, ["province"] = "Local network", ["zone_id"] = 192168000000L }
	};
	private sealed class LoginKey
	{
		public DateTime Created = DateTime.UtcNow;
		public int Opens;
	}
	private readonly Dictionary<string, LoginKey> keys = new Dictionary<string, LoginKey>();
	private readonly HttpListener listener = new HttpListener();
	private readonly string root;
	private readonly TimeSpan lifetime;
	public StubServer(int port, int lifetimeSeconds)
	{
		this.root = "http://127.0.0.1:" + port + "/";
		this.lifetime = TimeSpan.FromSeconds(lifetimeSeconds);
		this.listener.Prefixes.Add(this.root);
	}
	public static void Main(string[] args)
	{
		StubServer server = new StubServer(int.Parse(args[0]), args.Length > 1 ? int.Parse(args[1]) : 180);
		server.Start();
		Console.WriteLine("Listening on " + server.root);
		Thread.Sleep(Timeout.Infinite);
	}
	public void Start()
	{
		this.listener.Start();
		new Thread(this.Serve) { IsBackground = true }.Start();
	}
	private void Serve()
	{
		while (true)
		{
			HttpListenerContext context = this.listener.GetContext();
			HttpListenerRequest request = context.Request;
			string reply;
			switch (request.Url.AbsolutePath)
			{
			case "/geo/lookup":
				reply = this.Locate(request.RemoteEndPoint.Address.ToString());
				break;
			case "/login/url":
				reply = this.NewKey();
				break;
			case "/login/info":
				reply = this.Status(HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd()));
				break;
			case "/login/scan":
				reply = this.Scan(request.QueryString["key"]);
				break;
			default:
				reply = null;
				break;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(reply ?? "not found");
			context.Response.StatusCode = reply == null ? 404 : 200;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}
	private string Locate(string address)
	{
		foreach (KeyValuePair<string, Dictionary<string, object>> row in Locations)
		{
			if (address.StartsWith(row.Key))
			{
				return JsonSerializer.Serialize(new { data = new Dictionary<string, object>(row.Value) { ["addr"] = address } });
			}
		}
		return JsonSerializer.Serialize(new { data = (object)null });
	}
	private string NewKey()
	{
		string key = Guid.NewGuid().ToString("N");
		this.keys[key] = new LoginKey();
		return JsonSerializer.Serialize(new { status = true, data = new { url = this.root + "login/scan?key=" + key, oauthKey = key } });
	}
	/// <summary>
	/// The first open of a key's url is the scan, the second the confirmation.
	/// </summary>
	private string Scan(string key)
	{
		if (key == null || !this.keys.TryGetValue(key, out LoginKey login))
		{
			return null;
		}
		login.Opens++;
		return login.Opens == 1 ? "scanned" : "confirmed";
	}
	/// <summary>
	/// -1 unknown key, -2 expired, -4 not scanned yet, -5 scanned, 0 confirmed with a url whose
	/// query carries new cookies and the goUrl.
	/// </summary>
	private string Status(System.Collections.Specialized.NameValueCollection form)
	{
		string key = form["oauthKey"];
		int code;
		string url = null;
		if (key == null || !this.keys.TryGetValue(key, out LoginKey login))
		{
			code = -1;
		}
		else if (DateTime.UtcNow - login.Created > this.lifetime)
		{
			code = -2;
		}
		else if (login.Opens < 2)
		{
			code = login.Opens == 0 ? -4 : -5;
		}
		else
		{
			code = 0;
			url = this.root + "login/done?session=" + Guid.NewGuid().ToString("N") + "&token=" + Guid.NewGuid().ToString("N") + "&goUrl=" + Uri.EscapeDataString(form["goUrl"] ?? "");
		}
		return JsonSerializer.Serialize(new { code = code, url = url });
	}
}
