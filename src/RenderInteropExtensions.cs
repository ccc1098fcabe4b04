/*
 * Exposes static events that let other components react when the lights, background, tone mapping,
 * render setting or texture space elements of the main document change or are about to change,
 * when the selected light changes, and when ray tracing fails. Each event has custom add and
 * remove accessors that hand the handler to an internal watcher kept in one of the private static
 * fields, so this class holds no delegate of its own. Changed events go through
 * SavedItemEventStateWatcher and deliver SavedItemChangedEventArgs. Changing events and the two
 * tool-driven events go through EventStateWatcher with plain EventArgs. Because the fields are
 * static, all subscribers to one event share one watcher field.
 */
using System;
using NAPI = Autodesk.Navisworks.Api;
using NavisInternal = Autodesk.Navisworks.Internal;

namespace Autodesk.Navisworks.Api.Interop
{
	/// <summary>
	/// RenderInteropExtensions class defines extension events for inter-component communication.
	/// </summary>
	public class RenderInteropExtensions
	{
		/// <summary>
		/// This event tracks the change of LightsElement object
		/// </summary>
		public static event EventHandler<NAPI::SavedItemChangedEventArgs> LightsElementChanged
		{
			// The main document is read at the moment of subscribing, so the handler is tied to
			// whichever document is main then, together with the operation class for lights
			// elements.
			add
			{
				// The watcher field is passed by reference so the call can assign the shared
				// static field itself, rather than this class assigning it.
				NavisInternal::ApiImplementation.SavedItemEventStateWatcher.Add(
					ref m_lights_element_changed,
					value,
					NAPI::Application.MainDocument,
					LcOpLightsElement.GetClass());
			}
			// Removal takes only the field and the handler, not the document or class, so it acts
			// on whatever watcher the add step left in the field.
			remove
			{
				NavisInternal::ApiImplementation.SavedItemEventStateWatcher.Remove(
					ref m_lights_element_changed, value);
			}
		}

		/// <summary>
		/// This event tracks the change of LightsElement object
		/// </summary>
		public static event EventHandler<EventArgs> LightsElementChanging
		{
			add
			{
				// Unlike the Changed variant, this goes through EventStateWatcher, passes an extra
				// true argument and gives subscribers plain EventArgs.
				NavisInternal::ApiImplementation.EventStateWatcher.Add(
					ref m_lights_element_changing,
					value,
					NAPI::Application.MainDocument,
					LcOpLightsElement.GetClass(),
					true);
			}
			remove
			{
				NavisInternal::ApiImplementation.EventStateWatcher.Remove(
					ref m_lights_element_changing, value);
			}
		}

		/// <summary>
		/// This event tracks the change of BackgroundElement object
		/// </summary>
		public static event EventHandler<NAPI::SavedItemChangedEventArgs> BackgroundElementChanged
		{
			// Same pattern as the lights Changed event, but keyed on the background element's
			// operation class and stored in its own field.
			add
			{
				NavisInternal::ApiImplementation.SavedItemEventStateWatcher.Add(
					ref m_background_element_changed,
					value,
					NAPI::Application.MainDocument,
					LcOpBackgroundElement.GetClass());
			}
			remove
			{
				NavisInternal::ApiImplementation.SavedItemEventStateWatcher.Remove(
					ref m_background_element_changed, value);
			}
		}

		/// <summary>
		/// This event tracks the change of BackgroundElement object
		/// </summary>
		public static event EventHandler<EventArgs> BackgroundElementChanging
		{
			add
			{
				// Pairs with BackgroundElementChanged on the same class, with the trailing true
				// argument used by every Changing registration here.
				NavisInternal::ApiImplementation.EventStateWatcher.Add(
					ref m_background_element_changing,
					value,
					NAPI::Application.MainDocument,
					LcOpBackgroundElement.GetClass(),
					true);
			}
			remove
			{
				NavisInternal::ApiImplementation.EventStateWatcher.Remove(
					ref m_background_element_changing, value);
			}
		}

		/// <summary>
		/// This event tracks the change of ToneMappingElement object
		/// </summary>
		public static event EventHandler<NAPI::SavedItemChangedEventArgs> ToneMappingElementChanged
		{
			add
			{
				// Tone mapping changes are watched through the tone mapping element's operation
				// class.
				NavisInternal::ApiImplementation.SavedItemEventStateWatcher.Add(
					ref m_tonemapping_element_changed,
					value,
					NAPI::Application.MainDocument,
					LcOpToneMappingElement.GetClass());
			}
			remove
			{
				NavisInternal::ApiImplementation.SavedItemEventStateWatcher.Remove(
					ref m_tonemapping_element_changed, value);
			}
		}

		/// <summary>
		/// This event tracks the change of ToneMappingElement object
		/// </summary>
		public static event EventHandler<EventArgs> ToneMappingElementChanging
		{
			add
			{
				// Uses a separate field from the Changed event, so adding or removing one never
				// touches the other's watcher.
				NavisInternal::ApiImplementation.EventStateWatcher.Add(
					ref m_tonemapping_element_changing,
					value,
					NAPI::Application.MainDocument,
					LcOpToneMappingElement.GetClass(),
					true);
			}
			remove
			{
				NavisInternal::ApiImplementation.EventStateWatcher.Remove(
					ref m_tonemapping_element_changing, value);
			}
		}

		/// <summary>
		/// This event tracks the change of selected light 
		/// </summary>
		public static event EventHandler<EventArgs> LightItemSelectedChanged
		{
			add
			{
				// Instead of an operation class, this passes the selected-light-changed event from
				// the light tool's singleton instance, with no trailing flag.
				NavisInternal::ApiImplementation.EventStateWatcher.Add(
					ref m_light_item_selected_changed,
					value,
					NAPI::Application.MainDocument,
					LcReLightTool.Instance().GetSelectedLightChangedEvent());
			}
			remove
			{
				NavisInternal::ApiImplementation.EventStateWatcher.Remove(
					ref m_light_item_selected_changed, value);
			}
		}


		/// <summary>
		/// This event tracks the change of RenderSettingElement object
		/// </summary>
		public static event EventHandler<NAPI::SavedItemChangedEventArgs> RenderSettingElementChanged
		{
			add
			{
				// Render setting changes follow the same saved-item path as the other Changed
				// events.
				NavisInternal::ApiImplementation.SavedItemEventStateWatcher.Add(
					ref m_render_setting_element_changed,
					value,
					NAPI::Application.MainDocument,
					LcOpRenderSettingElement.GetClass());
			}
			remove
			{
				NavisInternal::ApiImplementation.SavedItemEventStateWatcher.Remove(
					ref m_render_setting_element_changed, value);
			}
		}

		/// <summary>
		/// This event tracks the change of RenderSettingElement object
		/// </summary>
		public static event EventHandler<EventArgs> RenderSettingElementChanging
		{
			add
			{
				// Registration on the render setting element class with the trailing true
				// argument.
				NavisInternal::ApiImplementation.EventStateWatcher.Add(
					ref m_render_setting_element_changing,
					value,
					NAPI::Application.MainDocument,
                    LcOpRenderSettingElement.GetClass(),
					true);
			}
			remove
			{
				NavisInternal::ApiImplementation.EventStateWatcher.Remove(
					ref m_render_setting_element_changing, value);
			}
		}

		/// <summary>
		/// This event tracks the failure of ray tracing
		/// </summary>
		public static event EventHandler<EventArgs> RayTraceOnFail
		{
			add
			{
				// Binds to the ray-trace failure event from the render control's singleton
				// instance rather than to an element class, so no trailing flag is passed.
				NavisInternal::ApiImplementation.EventStateWatcher.Add(
					ref m_ray_trace_onfail,
					value,
					NAPI::Application.MainDocument,
					LcReRapidRTRenderControl.Instance().GetReRayTraceOnFailEvent());
			}
			remove
			{
				NavisInternal::ApiImplementation.EventStateWatcher.Remove(
					ref m_ray_trace_onfail, value);
			}
		}

		/// <summary>
		/// This event tracks the change of texture space element
		/// </summary>
		public static event EventHandler<EventArgs> TextureSpaceElementChanging
		{
			add
			{
				// The texture space Changing event is declared before its Changed counterpart, but
				// each has its own field and no order of subscription is required between them.
				NavisInternal::ApiImplementation.EventStateWatcher.Add(
					ref m_texturespace_element_changing,
					value,
					NAPI::Application.MainDocument,
					LcOpTextureSpaceElement.GetClass(),
					true);
			}
			remove
			{
				NavisInternal::ApiImplementation.EventStateWatcher.Remove(
					ref m_texturespace_element_changing, value);
			}
		}

		/// <summary>
		/// This event tracks the change of texture space element
		/// </summary>
		public static event EventHandler<NAPI::SavedItemChangedEventArgs> TextureSpaceElementChanged
		{
			add
			{
				// Texture space changes use the saved-item watcher, so handlers receive
				// SavedItemChangedEventArgs.
				NavisInternal::ApiImplementation.SavedItemEventStateWatcher.Add(
					ref m_texturespace_element_changed,
					value,
					NAPI::Application.MainDocument,
                    LcOpTextureSpaceElement.GetClass());
			}
			remove
			{
				// Removing from the field released by reference lets the call clear or update the
				// shared watcher.
				NavisInternal::ApiImplementation.SavedItemEventStateWatcher.Remove(
					ref m_texturespace_element_changed, value);
			}
		}

		/// <summary> Static extensions for inter-component communication </summary>
		private static NavisInternal::ApiImplementation.SavedItemEventStateWatcher m_lights_element_changed = null;
		/// <summary>
		/// Each field starts null and, within this class, is reached only through the ref arguments
		/// in the matching accessors; Changed events keep SavedItemEventStateWatcher fields, the
		/// rest keep EventStateWatcher fields.
		/// </summary>
		private static NavisInternal::ApiImplementation.EventStateWatcher m_lights_element_changing = null;
		private static NavisInternal::ApiImplementation.SavedItemEventStateWatcher m_background_element_changed = null;
		private static NavisInternal::ApiImplementation.EventStateWatcher m_background_element_changing = null;
		private static NavisInternal::ApiImplementation.SavedItemEventStateWatcher m_tonemapping_element_changed = null;
		private static NavisInternal::ApiImplementation.EventStateWatcher m_tonemapping_element_changing = null;
		private static NavisInternal::ApiImplementation.SavedItemEventStateWatcher m_render_setting_element_changed = null;
		private static NavisInternal::ApiImplementation.EventStateWatcher m_render_setting_element_changing = null;
		/// <summary>
		/// These two watchers are bound to tool instances rather than to element operation classes.
		/// </summary>
		private static NavisInternal::ApiImplementation.EventStateWatcher m_light_item_selected_changed = null;
		private static NavisInternal::ApiImplementation.EventStateWatcher m_ray_trace_onfail = null;
		private static NavisInternal::ApiImplementation.SavedItemEventStateWatcher m_texturespace_element_changed = null;
		private static NavisInternal::ApiImplementation.EventStateWatcher m_texturespace_element_changing = null;

	}
}
