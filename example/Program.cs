/*
 * Drives a scroll view outside Unity from the shared container. It looks up the toolbox entry by
 * key, resolves its factory by the entry's Type, creates a control and changes two settings. It
 * then prints every property that carries an inspector label, resolves the skin keyed by the
 * control's type, applies it to the root GameObject and prints the sprite of each of the five
 * parts.
 */
using Autofac;
using Common;
using Common._3dpControl;
using System;
using System.Reflection;
using UICommon._3dpControl;
using UICommon.Inspector;
using UnityEngine.UI;

// The designer's part: the toolbox entry, a new scroll view, its inspector and its default skin.
var info = DependencyInjection.Container.ResolveKeyed<IControlInfo>("UnityScrollviewInfo");
Console.WriteLine($"{info.ControlName}: {info.Tooltip}, thumbnail {info.ThumbnailTexture.name}");

var factory = DependencyInjection.Container.ResolveKeyed<IControlFactory>(info.Type);
var scrollview = (UnityScrollview.UnityScrollview)factory.Create();
scrollview.CurHorLock = false;
scrollview.CurVerVisibleType = ScrollRect.ScrollbarVisibility.Permanent;
// GetProperties returns only public properties, so a label on a non-public property is not
// printed.
foreach (var property in scrollview.GetType().GetProperties())
{
    var label = property.GetCustomAttribute<InspectorLabelAttribute>();
    if (label != null)
    {
        Console.WriteLine($"{label.Label}: {property.GetValue(scrollview)}");
    }
}

var skin = DependencyInjection.Container.ResolveKeyed<SkinSuiteBase>(typeof(UnityScrollview.UnityScrollview));
skin.Apply(scrollview.gameObject);
foreach (var part in new Control[] { scrollview.BackGroundImageControl, scrollview.ViewPortImageControl,
    scrollview.ContentImageControl, scrollview.HorScrollBarControl, scrollview.VerScrollBarControl })
{
    Console.WriteLine($"{part.gameObject.name}: {part.GetComponent<Image>().sprite.name}");
}
