using System;
using NAPI = Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Interop;

namespace Autodesk.Navisworks.Internal.ApiImplementation
{
	/// <summary>
	/// Binds the handlers of one extension event to the document and the host notification of its
	/// first Add, and keeps the notification hooked until the last handler is removed.
	/// </summary>
	public abstract class EventStateWatcherBase<TWatcher, TArgs>
		where TWatcher : EventStateWatcherBase<TWatcher, TArgs>, new()
		where TArgs : EventArgs
	{
		private NAPI::Document m_document;
		private LcEvent m_notification;
		private EventHandler<TArgs> m_handlers;

		/// <summary>
		/// Adds the handler; the first Add creates the watcher and binds it to the document and the notification.
		/// </summary>
		public static void Add(ref TWatcher watcher, EventHandler<TArgs> handler, NAPI::Document document, LcEvent notification)
		{
			if (watcher == null)
			{
				watcher = new TWatcher();
				watcher.m_document = document;
				watcher.m_notification = notification;
				notification.Raised += watcher.OnRaised;
			}
			watcher.m_handlers += handler;
		}

		/// <summary>
		/// Removes the handler; the last Remove unhooks the notification and clears the watcher.
		/// </summary>
		public static void Remove(ref TWatcher watcher, EventHandler<TArgs> handler)
		{
			if (watcher == null)
				return;
			watcher.m_handlers -= handler;
			if (watcher.m_handlers == null)
			{
				watcher.m_notification.Raised -= watcher.OnRaised;
				watcher = null;
			}
		}

		private void OnRaised(object sender, EventArgs e)
		{
			m_handlers?.Invoke(m_document, (TArgs)e);
		}
	}

	/// <summary>
	/// Watcher of the extension events whose handlers take plain EventArgs.
	/// </summary>
	public class EventStateWatcher : EventStateWatcherBase<EventStateWatcher, EventArgs>
	{
		/// <summary>
		/// Adds the handler to the document's changing (or changed) notification of the element class.
		/// </summary>
		public static void Add(ref EventStateWatcher watcher, EventHandler<EventArgs> handler, NAPI::Document document, Type elementClass, bool changing)
		{
			Add(ref watcher, handler, document, document.GetElementEvent(elementClass, changing));
		}
	}

	/// <summary>
	/// Watcher of the Changed extension events, whose handlers take SavedItemChangedEventArgs.
	/// </summary>
	public class SavedItemEventStateWatcher : EventStateWatcherBase<SavedItemEventStateWatcher, NAPI::SavedItemChangedEventArgs>
	{
		/// <summary>
		/// Adds the handler to the document's changed notification of the element class.
		/// </summary>
		public static void Add(ref SavedItemEventStateWatcher watcher, EventHandler<NAPI::SavedItemChangedEventArgs> handler, NAPI::Document document, Type elementClass)
		{
			Add(ref watcher, handler, document, document.GetElementEvent(elementClass, false));
		}
	}
}
