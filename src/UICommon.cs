/*
 * Holds the bases that controls and skins share. Control's Awake forwards to an overridable
 * OnAwake, and AddComponentAndInitialize adds a control and runs that hook at once.
 * SkinSuiteBase's Apply forwards to OnApply. Small helpers load thumbnails, carry inspector labels
 * and mark a missing component.
 */
using Common._3dpControl;
using System;
using UnityEngine;

namespace UICommon._3dpControl
{
    public class Control : MonoBehaviour, IControl
    {
        protected virtual void OnAwake()
        {
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as AddComponentAndInitialize, can call it;
        /// Unity finds Awake by name whatever its access.
        /// </summary>
        internal void Awake()
        {
            OnAwake();
        }
    }

    public static class GameObjectExtensions
    {
        /// <summary>
        /// Adds the control and runs its OnAwake at once, as Unity does not call Awake for a
        /// control added at design time.
        /// </summary>
        public static T AddComponentAndInitialize<T>(this GameObject gameObject) where T : Control
        {
            var control = gameObject.AddComponent<T>();
            control.Awake();
            return control;
        }
    }

    public abstract class SkinSuiteBase
    {
        public virtual string DefaultIdentifier { get; set; }

        public void Apply(GameObject target)
        {
            OnApply(target);
        }

        protected abstract void OnApply(GameObject target);

        /// <summary>
        /// Lets one suite apply another to the same target, so part skins can be layered.
        /// </summary>
        protected void RegisterAsSkin(GameObject target, SkinSuiteBase skinSuite)
        {
            skinSuite.Apply(target);
        }
    }
}

namespace UICommon.Global
{
    public static class ResourceLoader
    {
        public static Texture2D GetThumbnail(string controlType)
        {
            // Gives null when no texture exists at Thumbnail/controlType, as Resources.Load does.
            return Resources.Load<Texture2D>("Thumbnail/" + controlType);
        }
    }
}

namespace UICommon.Inspector
{
    public class InspectorLabelAttribute : Attribute
    {
        public InspectorLabelAttribute(string label)
        {
            Label = label;
        }

        public string Label { get; }
    }
}

namespace UICommon.Serialize
{
    public class DefaultValueClassAttribute : Attribute
    {
    }
}

namespace Tomato.Exceptions
{
    public class NotFoundComponentException : Exception
    {
        public NotFoundComponentException(string message) : base(message)
        {
        }
    }
}
