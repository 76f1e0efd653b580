/*
 * Maps an application profile to the factory that builds its feature list. Advanced, MultiOne and
 * QualiLiteDtl share the Advanced factory, Expert gets its own, and Production gets the workflow
 * factory.
 */
using Utility;

namespace FeaturesHandler.FeatureFactories
{
	public static class FeatureFactoryFactory
	{
		/// <summary>
		/// Returns null for a profile no factory serves, so callers must check the result.
		/// </summary>
		public static IFeatureFactory GetFeatureFactory(ApplicationProfile applicationProfile = ApplicationProfile.Advanced)
		{
			IFeatureFactory result = null;
			// Called with no argument, the default Advanced profile gives an
			// AdvancedFeatureFactory.
			if (applicationProfile == ApplicationProfile.Advanced || applicationProfile == ApplicationProfile.MultiOne ||
				applicationProfile == ApplicationProfile.QualiLiteDtl)
			{
				result = new AdvancedFeatureFactory();
			}
			else if (applicationProfile == ApplicationProfile.Expert)
			{
				result = new ExpertFeatureFactory();
			}
			else if (applicationProfile == ApplicationProfile.Production)
			{
				// Production goes through the public method, so both paths build the same factory
				// type.
				result = GetWorkflowFeatureFactory();
			}

			return result;
		}

		public static IFeatureFactory GetWorkflowFeatureFactory()
		{
			// Each call creates a new instance; nothing is cached.
			return new WorkflowFeatureFactory();
		}
	}
}
