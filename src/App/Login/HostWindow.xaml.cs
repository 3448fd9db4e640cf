using System;
using System.ComponentModel;
using System.Windows;

namespace App.Login
{
	public partial class HostWindow : Window
	{
		/// <summary>
		/// Set once the window is closing; the pages and the BusyIndicator skip UI work from then on.
		/// </summary>
		public volatile bool isClosing;
		public readonly BusyIndicator busyIndicator;
		public HostWindow()
		{
			this.InitializeComponent();
			this.busyIndicator = new BusyIndicator(this, this.msgBox, this.msgBoxContent);
		}
		protected override void OnClosing(CancelEventArgs e)
		{
			this.isClosing = true;
			base.OnClosing(e);
		}
		[STAThread]
		public static void Main()
		{
			Application app = new Application();
			HostWindow host = new HostWindow();
			ActionPage action = ActionPage.GetOrCreateAction(host, null);
			LoginPage login = LoginPage.GetOrCreate(host, action.GetPageUri());
			action.SetKey(login.GetPageUri());
			login.StartPolling().ShowInHost();
			app.Run(host);
		}
	}
}
