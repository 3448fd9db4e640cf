/*
 * Shows a message in a border for a fixed time without blocking the UI thread. ShowBusy starts a
 * worker thread that sets the text and shows the border through the host window's dispatcher,
 * sleeps for 2000 ms, then hides the border the same way. Each UI step is skipped if the window's
 * isClosing flag is set at that moment.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using App.Login;

public sealed class BusyIndicator
{
	private readonly HostWindow main;
	private readonly Border msgBox;
	private readonly TextBlock msgBoxContent;
	public BusyIndicator(HostWindow main, Border msgBox, TextBlock msgBoxContent)
	{
		this.main = main;
		this.msgBox = msgBox;
		this.msgBoxContent = msgBoxContent;
	}
	public void ShowBusy(string content)
	{
		Thread thread = new Thread(new ThreadStart(new BusyIndicator.BusyContext
		{
			Owner = this,
			Message = content,
			DelayMs = 2000
		}.Run));
		// A background thread does not keep the process alive, so closing the app does not wait
		// out the delay.
		thread.IsBackground = true;
		thread.Start();
	}
	private sealed class BusyContext
	{
		public BusyIndicator Owner;
		public string Message;
		public int DelayMs;
		public Action OnStart;
		public Action OnEnd;
		public Action OnCancel;
		public void Run()
		{
			this.OnStart = delegate
			{
				this.Owner.msgBoxContent.Text = this.Message;
				this.Owner.msgBox.Visibility = Visibility.Visible;
			};
			this.OnEnd = delegate
			{
				this.Owner.msgBox.Visibility = Visibility.Collapsed;
			};
			if (!this.Owner.main.isClosing)
			{
				this.Owner.main.Dispatcher.Invoke(this.OnStart);
			}
			// The sleep runs on the worker thread, so the window stays responsive while the
			// message is visible.
			Thread.Sleep(this.DelayMs);
			if (!this.Owner.main.isClosing)
			{
				this.Owner.main.Dispatcher.Invoke(this.OnEnd);
			}
		}
	}
}
