/*
 * Defines the image control, its factory and its skin. The factory, registered under the key
 * UnityImage, either creates a GameObject named Image with an Image component or mounts the
 * control onto a given template. The skin sets the target's sprite from Skins/identifier/asset and
 * does nothing when no identifier is set.
 */
using Common;
using Common._3dpControl;
using System;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.UI;

namespace UnityImage
{
    public class UnityImage : Control
    {
    }

    [Register(typeof(IControlFactory), "UnityImage")]
    public class UnityImageFactory : IControlFactory
    {
        public IControl Create()
        {
            var image = new GameObject("Image");
            image.AddComponent<Image>();
            return Mount(image);
        }

        public IControl Mount(GameObject controlTemplate)
        {
            if (controlTemplate == null)
            {
                throw new ArgumentNullException("controlTemplate");
            }
            return controlTemplate.AddComponentAndInitialize<UnityImage>();
        }
    }

    /// <summary>
    /// Shows the asset AssetName of the skin DefaultIdentifier on the target's Image.
    /// </summary>
    public class UnityImageSkinSuite : SkinSuiteBase
    {
        public string AssetName { get; set; } = "Image";

        protected override void OnApply(GameObject target)
        {
            if (string.IsNullOrEmpty(DefaultIdentifier))
            {
                return;
            }
            // Throws when the target has no Image. A missing resource leaves the sprite null.
            target.GetComponent<Image>().sprite = Resources.Load<Sprite>("Skins/" + DefaultIdentifier + "/" + AssetName);
        }
    }
}
