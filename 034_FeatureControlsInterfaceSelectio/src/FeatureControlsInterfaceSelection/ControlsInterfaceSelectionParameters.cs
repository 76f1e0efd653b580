/*
 * Provides four read-only static string properties whose getters each pass a different fixed
 * integer to StringResources.pn and return its result.
 */
namespace FeatureControlsInterfaceSelection
{
   public static class ControlsInterfaceSelectionParameters
   {
      public static string SelectedInterface
      {
         get
         {
            // Nothing is cached, so every read of a property repeats its call.
            return StringResources.pn(32782);
         }
      }

      public static string AvailableInterfaces
      {
         get
         {
            return StringResources.pn(33248);
         }
      }

      public static string OverrideInterfaces
      {
         get
         {
            return StringResources.pn(33268);
         }
      }

      public static string OverrideInterfacesEnabled
      {
         get
         {
            return StringResources.pn(33225);
         }
      }
   }
}
