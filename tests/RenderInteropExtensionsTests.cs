/*
 * Tests check that each extension event passes the host's notifications to its handlers, with the
 * document as sender and in the order raised, and stops once the handlers are removed. The theory
 * reaches the five element events by reflection, building each event name from the element name.
 * The other facts cover light selection, ray trace failure and which document a handler is bound
 * to. The tests share the static MainDocument and the singleton notifications, so each test
 * removes every handler it adds and the last one puts MainDocument back.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autodesk.Navisworks.Api.Interop;
using Xunit;
using NAPI = Autodesk.Navisworks.Api;

namespace RenderInterop.Tests
{
	/// <summary>
	/// The extension events as a component uses them, with the stand-in in stubs/ raising the host's notifications.
	/// </summary>
	public class RenderInteropExtensionsTests
	{
		[Theory]
		[InlineData("Lights", typeof(LcOpLightsElement))]
		[InlineData("Background", typeof(LcOpBackgroundElement))]
		[InlineData("ToneMapping", typeof(LcOpToneMappingElement))]
		[InlineData("RenderSetting", typeof(LcOpRenderSettingElement))]
		[InlineData("TextureSpace", typeof(LcOpTextureSpaceElement))]
		public void ElementChangeReachesItsChangingThenChangedHandlerUntilRemoved(string element, Type elementClass)
		{
			NAPI::Document document = NAPI::Application.MainDocument;
			var calls = new List<object>();
			// A handler records a label only when the sender is the document; any other sender is
			// recorded as itself, so a wrong sender makes the list differ from the expected one.
			EventHandler<EventArgs> changing = (sender, e) => calls.Add(sender == document ? "Changing" : sender);
			EventHandler<NAPI::SavedItemChangedEventArgs> changed = (sender, e) => calls.Add(sender == document ? "Changed" : sender);
			// The events are static, so the name is built from the element, e.g. "Lights" gives
			// "LightsElementChanging", and null is passed as the target.
			EventInfo changing_event = typeof(RenderInteropExtensions).GetEvent(element + "ElementChanging");
			EventInfo changed_event = typeof(RenderInteropExtensions).GetEvent(element + "ElementChanged");
			changing_event.AddEventHandler(null, changing);
			changed_event.AddEventHandler(null, changed);
			// Another element changes first (Background when testing Lights, Lights otherwise), so
			// a handler hooked to the wrong element class would add entries and fail the
			// assertion.
			document.ChangeElement(elementClass == typeof(LcOpLightsElement) ? typeof(LcOpBackgroundElement) : typeof(LcOpLightsElement));
			document.ChangeElement(elementClass);
			changing_event.RemoveEventHandler(null, changing);
			changed_event.RemoveEventHandler(null, changed);
			// This change comes after removal and must add nothing, so the list holds exactly one
			// Changing followed by one Changed.
			document.ChangeElement(elementClass);
			Assert.Equal(new object[] { "Changing", "Changed" }, calls);
		}

		[Fact]
		public void LightSelectionAndRayTraceFailureReachTheirHandlersUntilRemoved()
		{
			NAPI::Document document = NAPI::Application.MainDocument;
			var calls = new List<object>();
			EventHandler<EventArgs> selected = (sender, e) => calls.Add(sender == document ? "Selected" : sender);
			EventHandler<EventArgs> failed = (sender, e) => calls.Add(sender == document ? "Failed" : sender);
			LcEvent selected_event = LcReLightTool.Instance().GetSelectedLightChangedEvent();
			LcEvent failed_event = LcReRapidRTRenderControl.Instance().GetReRayTraceOnFailEvent();
			RenderInteropExtensions.LightItemSelectedChanged += selected;
			RenderInteropExtensions.RayTraceOnFail += failed;
			selected_event.Raise(EventArgs.Empty);
			failed_event.Raise(EventArgs.Empty);
			RenderInteropExtensions.LightItemSelectedChanged -= selected;
			RenderInteropExtensions.RayTraceOnFail -= failed;
			// These raises come after removal and must record nothing.
			selected_event.Raise(EventArgs.Empty);
			failed_event.Raise(EventArgs.Empty);
			Assert.Equal(new object[] { "Selected", "Failed" }, calls);
		}

		[Fact]
		public void HandlersStayBoundToTheDocumentOfTheFirstAddUntilTheLastRemoval()
		{
			NAPI::Document first = NAPI::Application.MainDocument;
			NAPI::Document second = new NAPI::Document();
			var calls = new List<object>();
			EventHandler<EventArgs> kept = (sender, e) => calls.Add(sender);
			EventHandler<EventArgs> removed = (sender, e) => calls.Add("removed");
			LcEvent selected_event = LcReLightTool.Instance().GetSelectedLightChangedEvent();
			// Removing a handler that was never added does nothing.
			RenderInteropExtensions.LightItemSelectedChanged -= kept;
			RenderInteropExtensions.LightItemSelectedChanged += kept;
			// MainDocument changes after the first Add; the expected first entry is first, so the
			// sender stays the document current at that Add.
			NAPI::Application.MainDocument = second;
			// Adding and removing a second handler while kept is still attached must not rebind to
			// second, and "removed" must never be recorded.
			RenderInteropExtensions.LightItemSelectedChanged += removed;
			RenderInteropExtensions.LightItemSelectedChanged -= removed;
			selected_event.Raise(EventArgs.Empty);
			// Removing the last handler and adding it again binds to the current MainDocument, so
			// the next raise records second.
			RenderInteropExtensions.LightItemSelectedChanged -= kept;
			RenderInteropExtensions.LightItemSelectedChanged += kept;
			selected_event.Raise(EventArgs.Empty);
			RenderInteropExtensions.LightItemSelectedChanged -= kept;
			// Restored because the other tests read the static MainDocument.
			NAPI::Application.MainDocument = first;
			Assert.Equal(new object[] { first, second }, calls);
		}
	}
}
