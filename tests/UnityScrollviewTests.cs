/*
 * Checks the scroll view control through the shared container: the toolbox entry and its factory,
 * the parts and defaults after Create, whether settings reach the ScrollRect, how Mount treats
 * prepared and broken templates, and how the skin dresses each part. Parts fixes the order of the
 * five parts, and the name and sprite assertions depend on that order.
 */
using Autofac;
using Common;
using Common._3dpControl;
using OwnBuilt.UI;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using UICommon._3dpControl;
using UnityEngine.UI;
using Xunit;

namespace UnityScrollview.Tests
{
    public class UnityScrollviewTests
    {
        private static UnityScrollview Create()
        {
            var info = DependencyInjection.Container.ResolveKeyed<IControlInfo>("UnityScrollviewInfo");
            return (UnityScrollview)DependencyInjection.Container.ResolveKeyed<IControlFactory>(info.Type).Create();
        }

        private static Control[] Parts(UnityScrollview view)
        {
            return new Control[] { view.BackGroundImageControl, view.ViewPortImageControl, view.ContentImageControl,
                view.HorScrollBarControl, view.VerScrollBarControl };
        }

        [Fact]
        public void ToolboxEntryResolvesItsFactoryAndThumbnail()
        {
            var info = DependencyInjection.Container.ResolveKeyed<IControlInfo>("UnityScrollviewInfo");

            Assert.Equal(info.Type, info.ControlName);
            Assert.IsType<UnityScrollviewFactory>(DependencyInjection.Container.ResolveKeyed<IControlFactory>(info.Type));
            Assert.Equal("UnityScrollview", info.ThumbnailTexture.name);
        }

        [Fact]
        public void CreateMountsThePartsAndStartsAtTheDefaults()
        {
            var view = Create();

            Assert.Equal(new[] { "Scroll View", "Viewport", "Content", "Scrollbar Horizontal", "Scrollbar Vertical" },
                Parts(view).Select(part => part.gameObject.name));
            Assert.NotNull(view.ContentImageControl.GetComponent<Image>());
            // Every public property with a DefaultValueAttribute must already hold that value
            // after Create; properties without one go unchecked.
            foreach (var property in typeof(UnityScrollview).GetProperties())
            {
                var defaultValue = property.GetCustomAttribute<DefaultValueAttribute>();
                if (defaultValue != null)
                {
                    Assert.Equal(defaultValue.Value, property.GetValue(view));
                }
            }
        }

        [Fact]
        public void SettingsReachTheScrollRect()
        {
            var view = Create();
            var scrollRect = view.GetComponent<ScrollRect>();

            view.CurHorVisibleType = ScrollRect.ScrollbarVisibility.Permanent;
            view.CurVerVisibleType = ScrollRect.ScrollbarVisibility.AutoHide;
            view.CurHorLock = false;
            view.CurVerLock = false;

            Assert.Equal(ScrollRect.ScrollbarVisibility.Permanent, scrollRect.horizontalScrollbarVisibility);
            Assert.Equal(ScrollRect.ScrollbarVisibility.AutoHide, scrollRect.verticalScrollbarVisibility);
            // Setting a lock to false must turn off the matching ScrollRect direction.
            Assert.False(scrollRect.horizontal || scrollRect.vertical);
        }

        [Fact]
        public void MountReusesTheContentImageAndFailsOnAMissingPart()
        {
            var factory = new UnityScrollviewFactory();
            var template = new UguiScrollViewCreator().Create();
            // The Image placed on Content before mounting must be the one that the mounted part's
            // GetComponent returns.
            var image = template.transform.Find("Viewport/Content").gameObject.AddComponent<Image>();
            var withoutViewport = new UguiScrollViewCreator().Create();
            // SetParent(null) detaches the child, so Find no longer reaches it from the root.
            withoutViewport.transform.Find("Viewport").SetParent(null);
            var withoutScrollbar = new UguiScrollViewCreator().Create();
            withoutScrollbar.transform.Find("Scrollbar Vertical").SetParent(null);

            Assert.Same(image, ((UnityScrollview)factory.Mount(template)).ContentImageControl.GetComponent<Image>());
            Assert.Equal("controlTemplate", Assert.Throws<ArgumentNullException>(() => factory.Mount(null)).ParamName);
            // Each exception type is pinned, so any change in how Mount reports a missing part
            // breaks these assertions.
            Assert.Throws<NullReferenceException>(() => factory.Mount(withoutViewport));
            Assert.Throws<ArgumentNullException>(() => factory.Mount(withoutScrollbar));
        }

        [Fact]
        public void SkinDressesEveryPartUnlessItHasNoIdentifier()
        {
            var view = Create();
            var bare = Create();
            // The skin is keyed by the control's type, and the one instance serves both Apply
            // calls, so clearing DefaultIdentifier after dressing view affects only bare.
            var skin = DependencyInjection.Container.ResolveKeyed<SkinSuiteBase>(typeof(UnityScrollview));

            skin.Apply(view.gameObject);
            skin.DefaultIdentifier = "";
            skin.Apply(bare.gameObject);

            // These are the asset names each part's skin loads: Background for the root, Image for
            // the viewport and content, and Scrollbar for both bars. The stub loader names a
            // sprite after its path's last segment, so the matching .png files must exist under
            // Resources.
            Assert.Equal(new[] { "Background", "Image", "Image", "Scrollbar", "Scrollbar" },
                Parts(view).Select(part => part.GetComponent<Image>().sprite.name));
            Assert.All(Parts(bare), part => Assert.Null(part.GetComponent<Image>().sprite));
        }
    }
}
