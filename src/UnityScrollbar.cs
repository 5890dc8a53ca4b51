/*
 * Mirrors the image control for scrollbars. A factory keyed UnityScrollBar creates or mounts a
 * UnityScrollBar on a GameObject with an Image. The skin reuses the image skin with the asset name
 * Scrollbar and a fixed default identifier, so it dresses a target with no further setup.
 */
using Common;
using Common._3dpControl;
using System;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.UI;

namespace UnityScrollbar
{
    public class UnityScrollBar : Control
    {
    }

    [Register(typeof(IControlFactory), "UnityScrollBar")]
    public class UnityScrollBarFactory : IControlFactory
    {
        public IControl Create()
        {
            var scrollBar = new GameObject("Scrollbar");
            scrollBar.AddComponent<Image>();
            return Mount(scrollBar);
        }

        public IControl Mount(GameObject controlTemplate)
        {
            if (controlTemplate == null)
            {
                throw new ArgumentNullException("controlTemplate");
            }
            return controlTemplate.AddComponentAndInitialize<UnityScrollBar>();
        }
    }

    public class UnityScrollBarSkinSuite : UnityImage.UnityImageSkinSuite
    {
        public UnityScrollBarSkinSuite()
        {
            AssetName = "Scrollbar";
        }

        public override string DefaultIdentifier { get; set; } = "db9ab19e-9419-49e7-87de-eac8473db018";
    }
}
