using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using MultiOne.Forms;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Makes the view of a feature page: the view of this namespace whose constructor takes the
    /// page's view model, given the privileges and, for views that show more than one feature
    /// (ALO with ALO minimum, ...), the other view models of the same feature handler.
    /// </summary>
    internal static class FeatureViewFactory
    {
        internal static Control Create(MultiOneFeatureInfo feature, IPrivilegesAdapter privileges)
        {
            FeatureViewModel viewModel = feature.MasterFeatureHandler?.GetFeatureInfo(feature.FeaturePage.UniqueId)?.ViewModel;
            if (viewModel == null)
                return null;

            var views = typeof(FeatureViewFactory).Assembly.GetTypes()
                .Where(type => type.Namespace == typeof(FeatureViewFactory).Namespace && typeof(Control).IsAssignableFrom(type) && !type.IsAbstract);
            foreach (ConstructorInfo constructor in views.SelectMany(type => type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)))
            {
                ParameterInfo[] parameters = constructor.GetParameters();
                if (parameters.Length == 0 || parameters[0].ParameterType != viewModel.GetType())
                    continue;
                object[] arguments = parameters.Select(parameter => GetArgument(parameter, viewModel, feature, privileges)).ToArray();
                if (arguments.Contains(Missing.Value))
                    continue;
                return (Control)constructor.Invoke(arguments);
            }
            return null;
        }

        private static object GetArgument(ParameterInfo parameter, FeatureViewModel viewModel, MultiOneFeatureInfo feature, IPrivilegesAdapter privileges)
        {
            if (parameter.Position == 0)
                return viewModel;
            if (parameter.ParameterType == typeof(IPrivilegesAdapter))
                return privileges;
            object related = feature.MasterFeatureHandler.FeatureInfos.Select(info => info.ViewModel).FirstOrDefault(parameter.ParameterType.IsInstanceOfType);
            if (related != null)
                return related;
            return parameter.HasDefaultValue ? parameter.DefaultValue : Missing.Value;
        }
    }
}
