// Example: a component listens to the twelve render interop events, and the host stand-in in stubs/
// plays the host's part: the main document changes each element, the light tool's selected light
// changes and a ray trace fails.
using System;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Interop;

// The check against MainDocument runs at each raise, not when the handler is built.
EventHandler<EventArgs> Print(string name)
{
	return (sender, e) => Console.WriteLine($"{name}, from the main document: {sender == Application.MainDocument}");
}
// SavedItemChangedEventArgs derives from EventArgs, so the args are forwarded to a fresh Print
// handler on each call.
EventHandler<SavedItemChangedEventArgs> PrintChanged(string name)
{
	return (sender, e) => Print(name)(sender, e);
}

// Kept in a variable because removal needs this same delegate; a second PrintChanged call would
// build a new closure that does not match it.
EventHandler<SavedItemChangedEventArgs> lights_changed = PrintChanged("LightsElementChanged");
RenderInteropExtensions.LightsElementChanged += lights_changed;
RenderInteropExtensions.LightsElementChanging += Print("LightsElementChanging");
RenderInteropExtensions.BackgroundElementChanged += PrintChanged("BackgroundElementChanged");
RenderInteropExtensions.BackgroundElementChanging += Print("BackgroundElementChanging");
RenderInteropExtensions.ToneMappingElementChanged += PrintChanged("ToneMappingElementChanged");
RenderInteropExtensions.ToneMappingElementChanging += Print("ToneMappingElementChanging");
RenderInteropExtensions.RenderSettingElementChanged += PrintChanged("RenderSettingElementChanged");
RenderInteropExtensions.RenderSettingElementChanging += Print("RenderSettingElementChanging");
RenderInteropExtensions.TextureSpaceElementChanged += PrintChanged("TextureSpaceElementChanged");
RenderInteropExtensions.TextureSpaceElementChanging += Print("TextureSpaceElementChanging");
RenderInteropExtensions.LightItemSelectedChanged += Print("LightItemSelectedChanged");
RenderInteropExtensions.RayTraceOnFail += Print("RayTraceOnFail");

// ChangeElement raises the changing notification before the changed one, so each element prints
// its Changing line before its Changed line.
Document document = Application.MainDocument;
document.ChangeElement(LcOpLightsElement.GetClass());
document.ChangeElement(LcOpBackgroundElement.GetClass());
document.ChangeElement(LcOpToneMappingElement.GetClass());
document.ChangeElement(LcOpRenderSettingElement.GetClass());
document.ChangeElement(LcOpTextureSpaceElement.GetClass());
// The light tool and the render control are singletons not tied to a document, so their
// notifications are raised on them directly.
LcReLightTool.Instance().GetSelectedLightChangedEvent().Raise(EventArgs.Empty);
LcReRapidRTRenderControl.Instance().GetReRayTraceOnFailEvent().Raise(EventArgs.Empty);

// Only the Changed handler of the lights is removed, so the last change shows which handler still
// runs.
RenderInteropExtensions.LightsElementChanged -= lights_changed;
Console.WriteLine("LightsElementChanged removed; the lights change again:");
document.ChangeElement(LcOpLightsElement.GetClass());
