/*
 * Makes component-model lookups treat TAbstract as TBase: reflection-type queries and instance
 * creation for TAbstract go to TBase, and every other request goes to the provider already
 * registered for TAbstract.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Timers;
using LibUsbDotNet;
using LibUsbDotNet.DeviceNotify;
using LibUsbDotNet.Main;
using Utility;

namespace Utility
{
    public class AbstractControlDescriptionProvider<TAbstract, TBase> : TypeDescriptionProvider
    {
        /// <summary>
        /// Chaining to TAbstract's current provider keeps its behaviour for everything not
        /// overridden here.
        /// </summary>
        public AbstractControlDescriptionProvider()
            : base(
                TypeDescriptor.GetProvider(typeof(TAbstract)))
        {
        }

        public override Type GetReflectionType(Type objectType, object instance)
        {
            if (objectType == typeof(TAbstract))
                return typeof(TBase);
            return base.GetReflectionType(objectType, instance);
        }

        public override object CreateInstance(IServiceProvider provider, Type objectType, Type[] argTypes, object[] args)
        {
            // Only the type changes; the base provider still builds the object from the same
            // arguments.
            if (objectType == typeof(TAbstract))
                objectType = typeof(TBase);
            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
