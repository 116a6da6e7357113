/*
 * STAND-IN, not a browser engine: Mono's WebBrowser control has no engine on this system. Mono loads
 * this assembly (mono-webkit) when MONO_BROWSER_ENGINE=webkit. It draws nothing; it answers each
 * Navigation.Go(url) by raising LoadFinished with that url after Go has returned, on the UI thread,
 * as a real engine does, so the control raises DocumentCompleted. Every other member does nothing.
 */
using System;
using System.Threading;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

#pragma warning disable 67 // the control subscribes to events this stand-in never raises

namespace Mono.WebKit
{
	public class WebBrowser : IWebBrowser, INavigation
	{
		private SynchronizationContext uiContext;

		/// <summary>
		/// Unlike a real engine, Load draws nothing into the handle and ignores the size; it only
		/// saves the calling thread's synchronization context for Go and reports success.
		/// </summary>
		public bool Load(IntPtr handle, int width, int height)
		{
			uiContext = SynchronizationContext.Current;
			return true;
		}

		public void Go(string url)
		{
			SynchronizationContext context = SynchronizationContext.Current ?? uiContext;
			context.Post(delegate
			{
				if (LoadFinished != null)
					LoadFinished(this, new LoadFinishedEventArgs(url));
			}, null);
		}

		public void Go(string url, LoadFlags flags) { Go(url); }
		public INavigation Navigation { get { return this; } }

		public void Shutdown() { }
		public void FocusIn(FocusOption focus) { }
		public void FocusOut() { }
		public void Activate() { }
		public void Deactivate() { }
		public void Resize(int width, int height) { }
		public void Render(byte[] data) { }
		public void Render(string html) { }
		public void Render(string html, string uri, string contentType) { }
		public void ExecuteScript(string script) { }
		public bool Initialized { get { return true; } }
		public IWindow Window { get { return null; } }
		/// <summary>
		/// Always null here, whereas a real engine exposes the loaded page's DOM.
		/// </summary>
		public IDocument Document { get { return null; } }
		public bool Offline { get { return false; } set { } }

		public bool CanGoBack { get { return false; } }
		public bool CanGoForward { get { return false; } }
		public bool Back() { return false; }
		public bool Forward() { return false; }
		public void Home() { }
		public void Reload() { }
		public void Reload(ReloadOption option) { }
		public void Stop() { }
		public void Go(int index) { }
		public void Go(int index, bool relative) { }
		public int HistoryCount { get { return 0; } }

		public event NodeEventHandler KeyDown;
		public event NodeEventHandler KeyPress;
		public event NodeEventHandler KeyUp;
		public event NodeEventHandler MouseClick;
		public event NodeEventHandler MouseDoubleClick;
		public event NodeEventHandler MouseDown;
		public event NodeEventHandler MouseEnter;
		public event NodeEventHandler MouseLeave;
		public event NodeEventHandler MouseMove;
		public event NodeEventHandler MouseUp;
		public event EventHandler Focus;
		public event CreateNewWindowEventHandler CreateNewWindow;
		public event AlertEventHandler Alert;
		public event LoadStartedEventHandler LoadStarted;
		public event LoadCommitedEventHandler LoadCommited;
		public event ProgressChangedEventHandler ProgressChanged;
		public event LoadFinishedEventHandler LoadFinished;
		public event StatusChangedEventHandler StatusChanged;
		public event SecurityChangedEventHandler SecurityChanged;
		public event ContextMenuEventHandler ContextMenuShown;
		public event NavigationRequestedEventHandler NavigationRequested;
	}
}
