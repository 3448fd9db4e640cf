/*
 * Keeps a single shared cache of pages keyed by tag and puts a cached page into the main window's
 * frame.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using App.Login;

public sealed class PageCache
{
	private static PageCache instance;
	private readonly HostWindow _mainWindow;
	private readonly Dictionary<string, Page> _cachedMainPages = new Dictionary<string, Page>();
	private PageCache(HostWindow mainWindow)
	{
		this._mainWindow = mainWindow;
	}
	/// <summary>
	/// Only the first window passed is kept, and later arguments are ignored.
	/// </summary>
	public static PageCache GetInstance(HostWindow mainWindow)
	{
		if (PageCache.instance == null)
		{
			PageCache.instance = new PageCache(mainWindow);
		}
		return PageCache.instance;
	}
	/// <summary>
	/// The first page stored under a tag wins, and later adds return false.
	/// </summary>
	public bool TryAdd(Page page, string tag)
	{
		if (!this._cachedMainPages.ContainsKey(tag))
		{
			this._cachedMainPages.Add(tag, page);
			return true;
		}
		return false;
	}
	/// <summary>
	/// An unknown tag throws KeyNotFoundException.
	/// </summary>
	public Page Get(string tag)
	{
		return this._cachedMainPages[tag];
	}
	public void ShowPage(string tag)
	{
		this._mainWindow.mainFrame.Content = this._cachedMainPages[tag];
	}
}
