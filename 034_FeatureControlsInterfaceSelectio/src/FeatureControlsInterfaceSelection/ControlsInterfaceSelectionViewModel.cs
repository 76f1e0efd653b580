using FeatureGenerics.ViewModel;
 
namespace FeatureControlsInterfaceSelection
{
   public sealed class ControlsInterfaceSelectionViewModel : ControlsInterfaceSelectionViewModelData
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ControlsInterfaceSelectionViewModel" /> class.
      /// </summary>
      /// <param name="featureId">The feature identifier.</param>
      /// <param name="readableName">The human readable name.</param>
      /// <param name="featureVersion">The feature version</param>
      /// <param name="featureIdExtension">The feature identifier extension.</param>
      public ControlsInterfaceSelectionViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
          : base(featureId, readableName, featureVersion, featureIdExtension)
      {
         SubscribeEvents();
      }

      /// <summary>
      /// Copies the specified model.
      /// </summary>
      /// <param name="model">The model.</param>
      public override void Copy(FeatureViewModel model)
      {
         // Events stay detached while the base copies the other model's settings, so the copy
         // raises no change notices of its own.
         UnsubscribeEvents();
         base.Copy(model);
         // One change notice is raised once the copy is complete.
         base.InvokeViewModelChanged(ConstantLookup.pq(0) != 0);
         // Reattached last, so later edits notify again.
         SubscribeEvents();
      }
   }
}
