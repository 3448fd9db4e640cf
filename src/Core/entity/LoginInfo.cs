namespace Core.entity
{
	/// <summary>
	/// The sign-in service's status of a key: 0 signed in (url carries the cookies), -5 scanned,
	/// -2 expired, -1 invalid.
	/// </summary>
	public sealed class LoginInfo
	{
		public int code { get; set; }
		public string url { get; set; }
	}
}
