/*
 * Builds one Autofac container from every type in this assembly that carries a RegisterAttribute,
 * keying each under the attribute's key as the attribute's service. It also declares the
 * interfaces that control factories and toolbox entries implement.
 */
using Autofac;
using System;
using System.Reflection;
using UnityEngine;

namespace Common
{
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(Type service, object key)
        {
            Service = service;
            Key = key;
        }

        public Type Service { get; }
        public object Key { get; }
    }

    public static class DependencyInjection
    {
        /// <summary>
        /// Built once, when DependencyInjection is first used; only the assembly holding this class
        /// is scanned.
        /// </summary>
        public static IContainer Container { get; } = Build();

        private static IContainer Build()
        {
            var builder = new ContainerBuilder();
            foreach (var type in typeof(DependencyInjection).Assembly.GetTypes())
            {
                var register = type.GetCustomAttribute<RegisterAttribute>();
                if (register != null)
                {
                    // Without a lifetime set, Autofac gives a new instance on each resolve, and
                    // when two types share a key and service, the one registered last wins.
                    builder.RegisterType(type).Keyed(register.Key, register.Service);
                }
            }
            return builder.Build();
        }
    }
}

namespace Common._3dpControl
{
    public interface IControl
    {
    }

    public interface IControlFactory
    {
        IControl Create();
        /// <summary>
        /// In the factories shown, Create builds a fresh GameObject and passes it to Mount, which
        /// adds the control to a GameObject that already exists.
        /// </summary>
        IControl Mount(GameObject controlTemplate);
    }

    public interface IControlInfo
    {
        string Type { get; }
        string Thumbnail { get; }
        Texture2D ThumbnailTexture { get; }
        string Tooltip { get; }
        string ControlName { get; }
    }

    public class ControlCatalogAttribute : Attribute
    {
        public enum CatalogType
        {
            C3DP
        }

        public enum ControlType
        {
            SIMPLE
        }

        public CatalogType Type { get; set; }
        public ControlType controlType { get; set; }
    }
}
