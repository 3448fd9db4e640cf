namespace Core.entity
{
	/// <summary>
	/// The sign-in service's reply to a login-url request.
	/// </summary>
	public sealed class LoginUrl
	{
		public bool status { get; set; }
		public LoginUrlData data { get; set; }
	}
	public sealed class LoginUrlData
	{
		public string url { get; set; }
		public string oauthKey { get; set; }
	}
}
