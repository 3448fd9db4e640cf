/*
 * Keeps one shared page for the whole process and registers it in the host's page cache the first
 * time it is created. Each call updates the stored key, and clicking the back panel asks the cache
 * to show the page for that key.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Login
{
	public sealed class ActionPage : Page, System.Windows.Markup.IComponentConnector
	{
		/// <summary>
		/// Created by the first GetOrCreateAction call and reused after that, so a host passed in a
		/// later call is ignored.
		/// </summary>
		private static ActionPage instance;
		private string key;
		private HostWindow host;
		internal Grid rootGrid;
		private bool contentLoaded;
		private ActionPage()
		{
			this.InitializeComponent();
		}
		public static ActionPage GetOrCreateAction(HostWindow host, string key)
		{
			if (ActionPage.instance == null)
			{
				ActionPage.instance = new ActionPage
				{
					host = host
				};
				PageCache.GetInstance(host).TryAdd(ActionPage.instance, StringLookup.ig(2140987039));
			}
			// The key is set on every call, including the first, so back navigation uses the
			// latest key passed in.
			ActionPage.instance.key = key;
			return ActionPage.instance;
		}
		public void ShowInHost()
		{
			this.host.mainFrame.Content = this;
		}
		public string GetPageUri()
		{
			return StringLookup.ig(2140987039);
		}
		public string GetKey()
		{
			return this.key;
		}
		public ActionPage SetKey(string key)
		{
			this.key = key;
			return this;
		}
		private void OnBackClick(object sender, MouseButtonEventArgs e)
		{
			PageCache.GetInstance(this.host).ShowPage(this.key);
		}
		[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (this.contentLoaded)
			{
				return;
			}
			this.contentLoaded = true;
			Uri resourceLocator = new Uri(StringLookup.ig(2140987246), UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}
		[DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			// Id 1 is the back panel and id 2 is the root grid. Any other id only marks the
			// content as loaded.
			if (connectionId != 1)
			{
				if (connectionId != 2)
				{
					this.contentLoaded = true;
				}
				else
				{
					this.rootGrid = (Grid)target;
				}
			}
			else
			{
				((StackPanel)target).MouseLeftButtonUp += new MouseButtonEventHandler(this.OnBackClick);
			}
		}
	}
}
