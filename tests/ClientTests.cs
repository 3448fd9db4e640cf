/*
 * Checks the location lookup and the QR sign-in client against a StubServer started per test on a
 * free loopback port, pointing the shared ConfigInfo settings at it before each call.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Core;
using Core.Common.Config;
using Core.entity;
using Xunit;

// The settings are shared, so these tests run one at a time, each against its own stand-in.
public class ClientTests
{
	private static int FreePort()
	{
		// Port 0 lets the system pick an unused port; stopping the probe frees it for the stub.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	private static string StartStub(int lifetimeSeconds)
	{
		int port = FreePort();
		new StubServer(port, lifetimeSeconds).Start();
		// No trailing slash, since the client adds paths such as "/login/" itself.
		return "http://127.0.0.1:" + port;
	}

	[Fact]
	public void FetchGivesTheCallersLocation()
	{
		ConfigInfo.Value.ElyHost = StartStub(180);
		GeoInfo info = GeoService.Fetch();
		Assert.Equal("127.0.0.1", info.addr);
		Assert.Equal("Localhost", info.city);
		Assert.Equal(127, info.country_code);
		Assert.Equal(127000000001L, info.zone_id);
		Assert.Equal(1.5f, info.latitude);
	}

	[Fact]
	public void FetchGivesNullWhenNoServerAnswers()
	{
		ConfigInfo.Value.ElyHost = "http://127.0.0.1:" + FreePort();
		Assert.Null(GeoService.Fetch());
	}

	[Fact]
	public void QrSignInGoesFromScannedToSignedInAndSavesCookies()
	{
		ConfigInfo.Value.LoginHost = StartStub(180);
		LoginUrl loginUrl = Login.GetLoginUrl();
		Assert.True(loginUrl.status);
		string key = loginUrl.data.oauthKey;
		// Before any scan the stub answers -4.
		Assert.DoesNotContain(Login.GetLoginInfo(key, "back").code, new[] { 0, -1, -2, -5 });
		// Opening the key's url counts as the scan; the next open confirms it.
		Utils.RequestWeb(loginUrl.data.url, "", "", null, 1);
		Assert.Equal(-5, Login.GetLoginInfo(key, "back").code);
		Utils.RequestWeb(loginUrl.data.url, "", "", null, 1);
		LoginInfo info = Login.GetLoginInfo(key, "back");
		Assert.Equal(0, info.code);
		Assert.True(Login.SaveLoginInfoCookies(info.url));
		string[] saved = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "cookies.txt"));
		Assert.Equal(new Uri(info.url).Query.TrimStart('?').Split('&'), saved);
		Assert.Contains("goUrl=back", saved);
	}

	[Fact]
	public void ExpiredAndUnknownKeysAreRefused()
	{
		// A zero lifetime makes the new key expired once any time has passed since its creation.
		ConfigInfo.Value.LoginHost = StartStub(0);
		Assert.Equal(-2, Login.GetLoginInfo(Login.GetLoginUrl().data.oauthKey, "back").code);
		Assert.Equal(-1, Login.GetLoginInfo("unknown", "back").code);
	}

	[Fact]
	public void SaveLoginInfoCookiesIsFalseWithoutCookies()
	{
		// No query, so the only split piece is empty and has no '=', leaving no cookies.
		Assert.False(Login.SaveLoginInfoCookies("http://127.0.0.1/login/done"));
	}
}
