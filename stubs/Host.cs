// A plain stand-in for the host program that this API belongs to, which is not here and is not
// rebuilt: only the members that src/ calls, and the calls by which the host raises its notifications.
using System;
using System.Collections.Generic;
using Autodesk.Navisworks.Api.Interop;

namespace Autodesk.Navisworks.Api
{
	/// <summary> Args of a host notification that an element has changed. </summary>
	public class SavedItemChangedEventArgs : EventArgs
	{
	}

	/// <summary> An open document, holding the changing and changed notifications of its elements. </summary>
	public class Document
	{
		private readonly Dictionary<(Type, bool), LcEvent> m_element_events = new Dictionary<(Type, bool), LcEvent>();

		/// <summary> The changing or changed notification of an element class, made on first ask. </summary>
		public LcEvent GetElementEvent(Type elementClass, bool changing)
		{
			if (!m_element_events.TryGetValue((elementClass, changing), out LcEvent notification))
			{
				notification = new LcEvent();
				m_element_events.Add((elementClass, changing), notification);
			}
			return notification;
		}

		/// <summary> The host's edit of an element: raises its changing, then its changed notification. </summary>
		public void ChangeElement(Type elementClass)
		{
			GetElementEvent(elementClass, true).Raise(EventArgs.Empty);
			GetElementEvent(elementClass, false).Raise(new SavedItemChangedEventArgs());
		}
	}

	/// <summary> The host application; it switches documents by setting MainDocument. </summary>
	public static class Application
	{
		/// <summary> The current document. </summary>
		public static Document MainDocument { get; set; } = new Document();
	}
}

namespace Autodesk.Navisworks.Api.Interop
{
	/// <summary> One host notification. </summary>
	public class LcEvent
	{
		/// <summary> Raised with the notification's args. </summary>
		public event EventHandler<EventArgs> Raised;

		/// <summary> The host raises the notification. </summary>
		public void Raise(EventArgs e)
		{
			Raised?.Invoke(this, e);
		}
	}

	/// <summary> The lights element class. </summary>
	public class LcOpLightsElement
	{
		/// <summary> This element's class. </summary>
		public static Type GetClass() { return typeof(LcOpLightsElement); }
	}

	/// <summary> The background element class. </summary>
	public class LcOpBackgroundElement
	{
		/// <summary> This element's class. </summary>
		public static Type GetClass() { return typeof(LcOpBackgroundElement); }
	}

	/// <summary> The tone mapping element class. </summary>
	public class LcOpToneMappingElement
	{
		/// <summary> This element's class. </summary>
		public static Type GetClass() { return typeof(LcOpToneMappingElement); }
	}

	/// <summary> The render setting element class. </summary>
	public class LcOpRenderSettingElement
	{
		/// <summary> This element's class. </summary>
		public static Type GetClass() { return typeof(LcOpRenderSettingElement); }
	}

	/// <summary> The texture space element class. </summary>
	public class LcOpTextureSpaceElement
	{
		/// <summary> This element's class. </summary>
		public static Type GetClass() { return typeof(LcOpTextureSpaceElement); }
	}

	/// <summary> The light tool, whose selected light can change. </summary>
	public class LcReLightTool
	{
		private static readonly LcReLightTool m_instance = new LcReLightTool();
		private readonly LcEvent m_selected_light_changed = new LcEvent();

		/// <summary> The one light tool. </summary>
		public static LcReLightTool Instance() { return m_instance; }

		/// <summary> Raised when the selected light changes. </summary>
		public LcEvent GetSelectedLightChangedEvent() { return m_selected_light_changed; }
	}

	/// <summary> The ray trace render control. </summary>
	public class LcReRapidRTRenderControl
	{
		private static readonly LcReRapidRTRenderControl m_instance = new LcReRapidRTRenderControl();
		private readonly LcEvent m_ray_trace_on_fail = new LcEvent();

		/// <summary> The one render control. </summary>
		public static LcReRapidRTRenderControl Instance() { return m_instance; }

		/// <summary> Raised when ray tracing fails. </summary>
		public LcEvent GetReRayTraceOnFailEvent() { return m_ray_trace_on_fail; }
	}
}
