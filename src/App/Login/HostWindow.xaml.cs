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
		public volatile bool ug;
		public readonly BusyIndicator uh;
		public HostWindow()
		{
			this.InitializeComponent();
			this.uh = new BusyIndicator(this, this.msgBox, this.msgBoxContent);
		}
		protected override void OnClosing(CancelEventArgs e)
		{
			this.ug = true;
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
