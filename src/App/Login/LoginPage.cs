/*
 * Shows a login QR code and polls its status on a background thread, with one page instance per
 * process. StartPolling resets the images and starts PollLogin. PollLogin fetches a login URL,
 * renders it as a QR code, then asks for the status once a second and passes each reply code to a
 * UI handler through the dispatcher. A back click, a success reply, an expiry reply or an invalid
 * reply sets stopPolling to end the loop. The expiry and invalid handlers also call StartPolling
 * again.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Core.entity;

namespace App.Login
{
	public sealed partial class LoginPage : Page, System.Windows.Markup.IComponentConnector
	{
		/// <summary>
		/// Created once and reused. The host captured when it is first created is kept for all
		/// later calls.
		/// </summary>
		private static LoginPage instance;
		private string key;
		private HostWindow host;
		/// <summary>
		/// Written by both the UI thread and the poll thread. The loop reads it once per round,
		/// after the status request.
		/// </summary>
		private bool stopPolling;
		/// <summary>
		/// Holds the newest poll thread. An older thread compares this field with itself and leaves
		/// its loop when they differ.
		/// </summary>
		private Thread pollThread;
		internal Image qrImage;
		internal Image loadingImage;
		internal Image hoverImage;
		private bool contentLoaded;
		private LoginPage()
		{
			this.InitializeComponent();
		}
		public static LoginPage GetOrCreate(HostWindow host, string key)
		{
			if (LoginPage.instance == null)
			{
				LoginPage.instance = new LoginPage
				{
					host = host
				};
				PageCache.GetInstance(host).TryAdd(LoginPage.instance, StringLookup.ig(2140986522));
			}
			LoginPage.instance.key = key;
			return LoginPage.instance;
		}
		public void ShowInHost()
		{
			this.host.mainFrame.Content = this;
		}
		public string GetPageUri()
		{
			return StringLookup.ig(2140986522);
		}
		public string GetKey()
		{
			return this.key;
		}
		public LoginPage WithKey(string key)
		{
			this.key = key;
			return this;
		}
		/// <summary>
		/// Clears the QR and the scanned look before starting a new poll thread. The thread is
		/// background so it does not keep the process alive; an older poll thread ends at its next
		/// round.
		/// </summary>
		public LoginPage StartPolling()
		{
			this.qrImage.Source = null;
			this.loadingImage.Visibility = Visibility.Hidden;
			this.qrImage.Opacity = 1.0;
			this.stopPolling = false;
			this.pollThread = new Thread(new ThreadStart(this.PollLogin))
			{
				Name = StringLookup.ig(2140986860),
				IsBackground = true
			};
			this.pollThread.Start();
			return this;
		}
		private void OnBackClick(object sender, MouseButtonEventArgs e)
		{
			// The poll loop reads this after each status request, so the thread may run one more
			// request.
			this.stopPolling = true;
			this.GoBack();
		}
		private void OnQrMouseEnter(object sender, MouseEventArgs e)
		{
			// The hover overlay only toggles while no scan is shown. Once OnScanned makes
			// loadingImage visible, the overlay keeps its last state.
			if (this.loadingImage.Visibility == Visibility.Hidden)
			{
				this.hoverImage.Visibility = Visibility.Visible;
			}
		}
		private void OnQrMouseLeave(object sender, MouseEventArgs e)
		{
			if (this.loadingImage.Visibility == Visibility.Hidden)
			{
				this.hoverImage.Visibility = Visibility.Hidden;
			}
		}
		private void GoBack()
		{
			PageCache.GetInstance(this.host).ShowPage(this.key);
			this.qrImage.Source = null;
			this.loadingImage.Visibility = Visibility.Hidden;
			this.qrImage.Opacity = 1.0;
		}
		private void OpenUrl(string url)
		{
			// Process.Start runs on its own new thread, not on the poll thread.
			new Thread(new ThreadStart(new LoginPage.UrlOpener
			{
				url = url
			}.Open)).Start();
		}
		[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (this.contentLoaded)
			{
				return;
			}
			this.contentLoaded = true;
			Uri resourceLocator = new Uri(StringLookup.ig(2140986879), UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}
		[DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			// Ids 2 and 4 both get the same enter and leave handlers, so the QR image and its
			// overlay both drive the overlay's visibility.
			switch (connectionId)
			{
			case 1:
				((TextBlock)target).MouseLeftButtonUp += new MouseButtonEventHandler(this.OnBackClick);
				return;
			case 2:
				this.qrImage = (Image)target;
				this.qrImage.MouseEnter += new MouseEventHandler(this.OnQrMouseEnter);
				this.qrImage.MouseLeave += new MouseEventHandler(this.OnQrMouseLeave);
				return;
			case 3:
				this.loadingImage = (Image)target;
				return;
			case 4:
				this.hoverImage = (Image)target;
				this.hoverImage.MouseEnter += new MouseEventHandler(this.OnQrMouseEnter);
				this.hoverImage.MouseLeave += new MouseEventHandler(this.OnQrMouseLeave);
				return;
			default:
				this.contentLoaded = true;
				return;
			}
		}
		/// <summary>
		/// Runs off the UI thread. All UI work goes through Dispatcher.Invoke and is skipped while
		/// host.isClosing is set.
		/// </summary>
		private void PollLogin()
		{
			LoginPage.PollContext context = new LoginPage.PollContext();
			context.page = this;
			context.loginUrl = Core.Login.GetLoginUrl();
			// With no URL reply the thread ends without any UI change, and the QR image stays
			// blank.
			if (context.loginUrl == null)
			{
				return;
			}
			if (!context.loginUrl.status)
			{
				if (!this.host.isClosing)
				{
					base.Dispatcher.Invoke(new Action(this.OnLoginUrlFailed));
				}
				// Ends this thread here, so the dispatch of context.ShowQrCode below is not reached.
				Thread.CurrentThread.Abort();
			}
			if (!this.host.isClosing)
			{
				base.Dispatcher.Invoke(new Action(context.ShowQrCode));
			}
			while (true)
			{
				// A fresh object per round gives state.PrintCode this round's reply.
				LoginPage.StatusState state = new LoginPage.StatusState();
				Thread.Sleep(1000);
				// Asks for the status of the oauthKey from the first reply. A null reply skips the
				// code handling and goes straight to the exit check and the next round.
				state.loginInfo = Core.Login.GetLoginInfo(context.loginUrl.data.oauthKey, StringLookup.ig(2140987228));
				if (state.loginInfo != null)
				{
					// If the host is closing, the thread returns at once and skips the end message
					// and the reset of stopPolling.
					if (this.host.isClosing)
					{
						return;
					}
					base.Dispatcher.Invoke(new Action(state.PrintCode));
					switch (state.loginInfo.code)
					{
					// Shows a busy message, then saves cookies from the reply URL and shows a
					// second message if that fails. It then opens the URL, waits three seconds and
					// navigates back before stopping the loop.
					case 0:
						if (!this.host.isClosing)
						{
							base.Dispatcher.Invoke(new Action(this.OnLoginSucceeded));
						}
						if (!Core.Login.SaveLoginInfoCookies(state.loginInfo.url) && !this.host.isClosing)
						{
							base.Dispatcher.Invoke(new Action(this.OnCookieSaveFailed));
						}
						this.OpenUrl(state.loginInfo.url);
						Thread.Sleep(3000);
						if (!this.host.isClosing)
						{
							base.Dispatcher.Invoke(new Action(this.OnLoginDone));
						}
						this.stopPolling = true;
						break;
					// Polling continues. OnScanned dims the QR image from opacity 1.0 to 0.3 and
					// shows the loading image.
					case -5:
						if (!this.host.isClosing)
						{
							base.Dispatcher.Invoke(new Action(this.OnScanned));
						}
						break;
					// Codes -2 and -1 run handlers that call StartPolling on the UI thread, and
					// this thread then sets its stop flag. Any other code leaves polling running.
					case -2:
						if (!this.host.isClosing)
						{
							base.Dispatcher.Invoke(new Action(this.OnKeyExpired));
						}
						this.stopPolling = true;
						break;
					case -1:
						if (!this.host.isClosing)
						{
							base.Dispatcher.Invoke(new Action(this.OnKeyInvalid));
						}
						this.stopPolling = true;
						break;
					}
				}
				// The check against pollThread makes an older thread stop after its current round
				// once StartPolling has replaced it.
				if (this.stopPolling || this.pollThread != Thread.CurrentThread)
				{
					break;
				}
			}
			Console.WriteLine(StringLookup.ig(2140986794));
			this.stopPolling = false;
		}
		private void OnLoginUrlFailed()
		{
			this.GoBack();
		}
		private void OnKeyInvalid()
		{
			// Same instance and key, so the page is shown again rather than replaced, with a new QR.
			LoginPage.GetOrCreate(this.host, this.key).StartPolling().ShowInHost();
		}
		private void OnKeyExpired()
		{
			LoginPage.GetOrCreate(this.host, this.key).StartPolling().ShowInHost();
		}
		private void OnScanned()
		{
			this.loadingImage.Visibility = Visibility.Visible;
			this.qrImage.Opacity = 0.3;
		}
		private void OnLoginSucceeded()
		{
			this.host.busyIndicator.ShowBusy(StringLookup.ig(2140985957));
		}
		private void OnCookieSaveFailed()
		{
			this.host.busyIndicator.ShowBusy(StringLookup.ig(2140985932));
		}
		private void OnLoginDone()
		{
			this.GoBack();
		}
		/// <summary>
		/// Carries the login URL reply to ShowQrCode, which the dispatcher runs on the UI thread so
		/// it can set qrImage.
		/// </summary>
		private sealed class PollContext
		{
			public LoginUrl loginUrl;
			public LoginPage page;
			public void ShowQrCode()
			{
				BitmapImage image = new BitmapImage();
				image.BeginInit();
				// Encodes the reply's URL as a PNG QR code at error correction level Q with 10
				// pixels per module, then loads it from a memory stream.
				image.StreamSource = new MemoryStream(QRCoder.PngByteQRCodeHelper.GetQRCode(this.loginUrl.data.url, QRCoder.QRCodeGenerator.ECCLevel.Q, 10));
				image.EndInit();
				this.page.qrImage.Source = image;
			}
		}
		private sealed class StatusState
		{
			public LoginInfo loginInfo;
			public void PrintCode()
			{
				Console.WriteLine(this.loginInfo.code);
			}
		}
		/// <summary>
		/// Holds the URL for Open, which passes it to Process.Start.
		/// </summary>
		private sealed class UrlOpener
		{
			public string url;
			public void Open()
			{
				Process.Start(this.url);
			}
		}
	}
}
