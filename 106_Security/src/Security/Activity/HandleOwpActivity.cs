/*
 * Runs the OEM write protection (OWP) step of a device write workflow. RunActivity picks one of
 * two asynchronous paths. When no password is supplied, it may initialize communication through a
 * proxy and then optionally run the OWP data handler script via a master feature handler.
 * Otherwise it verifies the supplied password through a version-specific strategy. Each path
 * finishes in an event handler that reports a purpose through InvokeDone. Failures record an exit
 * code and a step/GUI message on the shared activity content, then end by waiting for the user or
 * finishing unsuccessfully.
 */
using System;
using System.Linq;
using System.Threading;
using ActivitiesInterface;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureOwp;
using FeaturesHandler;
using FeaturesHandler.FeatureFactories;
using FeaturesHandler.MasterFeatureHandler;
using Languages;
using Languages.Resources;
using Security.Factory;
using SecurityInterface;
using Utility;
using ToolUserAction = ActivitiesInterface.UserAction;

namespace Security.Activity
{
	public partial class HandleOwpActivity : ActivitiesInterface.Activity, IDisposable
	{
		/// <summary>
		/// Shared state for the workflow: input such as the password and device, and output such as
		/// LastExitCode and StepAndGuiMessage, which the handlers below write before they finish.
		/// </summary>
		private readonly IHandleOwpActivityContent _activityContent;
		/// <summary>
		/// Created only on the no-password path, and kept so OnCommInitializationDone can
		/// unsubscribe from it.
		/// </summary>
		private CommInitializationProxy _proxy;
		/// <summary>
		/// Set in InitializeDataHandlerScript and read back in MasterFeatureHandlerActionDone to
		/// detach its events.
		/// </summary>
		private MasterFeatureHandlerBase _masterFeatureHandler;
		private IFeatureInfo _owpFeatureInfo;

		/// <summary>
		/// Exists only after CreateCancellation has run, so Dispose and HandleCancel depend on the
		/// initialization path having been taken.
		/// </summary>
		private CancellationTokenSource _cancellationSource;
		private CancellationToken _cancellationToken;

		public HandleOwpActivity(IHandleOwpActivityContent activityContent, bool waitForUserInput)
			: base(activityContent, waitForUserInput)
		{
			_activityContent = activityContent;
		}


		public override string Name
		{
			get { return Strings.LocalizedMessage1; }
		}

		public void Dispose()
		{
			// The source is created only when communication initialization starts, so an activity
			// that verified a password has nothing to dispose.
			if (_cancellationSource == null)
				return;
			_cancellationSource.Dispose();
		}

		protected override void ResetActivity()
		{
			// Moves the reported step back to Start so a rerun begins from the first step.
			_activityContent.SetCurrentStep(Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.Start));
		}



		protected override void RunActivity()
		{

			var password = _activityContent.OemWriteProtection?.Password;
			// The initialization path is taken in two cases. The first is no password, no OWP
			// entry in the converted config data, and comm type None. The second is no password
			// and comm type SDA, whatever the config data holds. Every other case goes to password
			// verification below.
			if ((password == null
					&& _activityContent.ConvertedFeatureConfigFileData.All(f => f.FeatureId != FeatureSet.Owp.FeatureId)
					&& _activityContent.CommunicationManager.CurrentCommType == CommType.None)
				|| (_activityContent.OemWriteProtection?.Password == null && _activityContent.CommunicationManager.CurrentCommType == CommType.SDA))
			{
				_proxy = new CommInitializationProxy(_activityContent.CommunicationManager);

				// Initialization is started only when the device reports an OWP feature and the
				// proxy says its node needs it. Otherwise there is nothing to protect and the
				// activity succeeds at once.
				if (_activityContent.WriteDevice.Features.Any(f => f.FeatureId == FeatureSet.Owp.FeatureId)
					&& _proxy.InitializationRequired(_activityContent.WriteDevice.Node))
				{
					CreateCancellation();
					_proxy.CommInitializationDone += OnCommInitializationDone;
					// Completion arrives later in OnCommInitializationDone; returning here leaves
					// the activity pending until then.
					_proxy.InitializeCommunication(_activityContent.WriteDevice.Node, ReadWriteStatus.ReadWrite, false);
					return;
				}

				InvokeDone(new SuccessPurpose());
				return;
			}

			var owp = _activityContent.WriteDevice.Features.FirstOrDefault(f => f.FeatureId == FeatureSet.Owp.FeatureId);

			// A password was given, but the device has no OWP feature to check it against, so this
			// is reported as an invalid password.
			if (owp == null)
			{
				_activityContent.LastExitCode = ExitCode.OemWriteProtectionPasswordInvalid;
				_activityContent.StepAndGuiMessage =
					new Tuple<string, string>(Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.VerifyOwpPassword),
						Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_HandleOWPActivity_Failure));
				_activityContent.SetCurrentStep(Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.VerifyOwpPassword));
				WaitForUserResponseUnlessTerminating();
				return;
			}

			// get owp
			var owpStrategy = OemProtectionStrategyFactory.GetOwpStrategy(
					_activityContent.CommunicationManager,
					owp.FeatureVersion,
					_activityContent.FeatureInfos);

			owpStrategy.PasswordVerified += OwpVerifiedEventHandler;
			owpStrategy.VerifyPassword(_activityContent.OemWriteProtection?.Password, ApplicationProfile.Production, _activityContent.CommunicationManager, false, _activityContent.WriteDevice.Node);
		}


		private void OwpVerifiedEventHandler(object sender, OemProtectionEventArgs e)
		{
			if (e.Status == OemProtectionStatus.Success)
			{
				CompleteWithSuccess();
				return;
			}

			// NotSupported and the password failures get different exit codes. Any other
			// non-success status sets no new exit code and falls straight through to the user
			// wait.
			if (e.Status == OemProtectionStatus.NotSupported)
			{
				_activityContent.LastExitCode = ExitCode.UndefinedOemWriteProtectionState;
				_activityContent.StepAndGuiMessage =
					new Tuple<string, string>(Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.VerifyOwpPassword),
						Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_HandleOWPActivity_PasswordNotRequired));
				_activityContent.SetCurrentStep(Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.VerifyOwpPassword));
			}
			else if (e.Status == OemProtectionStatus.PasswordIncorrect || e.Status == OemProtectionStatus.Failed)
			{
				_activityContent.LastExitCode = ExitCode.OemWriteProtectionPasswordInvalid;
				_activityContent.StepAndGuiMessage =
					new Tuple<string, string>(Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.VerifyOwpPassword),
						Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_HandleOWPActivity_Failure));
				_activityContent.SetCurrentStep(Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.VerifyOwpPassword));
			}

			// Reached for every non-success status.
			WaitForUserResponseUnlessTerminating();
		}


		private void CompleteWithSuccess()
		{
			InvokeDone(new SuccessPurpose());
		}


		private void MasterFeatureHandlerActionDone(object sender, MasterFeatureHandlerResultEventArgs masterFeatureHandlerResultEventArgs)
		{
			_masterFeatureHandler.ActionDone -= MasterFeatureHandlerActionDone;
			_masterFeatureHandler.RemoveDataHandlerFacadeEvents(_owpFeatureInfo, null, null);

			// The version decides what counts as failure. Version 3 or lower fails if the feature
			// is still enabled after the script, so version 3 with FeatureEnabled true fails.
			// Above version 3, IsOwpNotValid decides.
			if ((_owpFeatureInfo.ViewModel.FeatureVersion <= 3 && _owpFeatureInfo.ViewModel.FeatureEnabled)
				|| (_owpFeatureInfo.ViewModel.FeatureVersion > 3 && IsOwpNotValid()))
			{
				_activityContent.LastExitCode = ExitCode.OemWriteProectionCommandExecutionFailure;
				_activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.VerifyOwpPassword), Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_HandleOWPActivity_Error));
				InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(ComponentStrings.FeaturesHandler_Activity_HandleOWPActivity_Feature_Not_Valid), LoggableEventArgs.Levels.Error);
				FinishAsUnsuccessful();
				return;
			}

			InvokeDone(new SuccessPurpose());
		}


		private void OnCommInitializationDone(object sender, StatusEventArgs eventArgs)
		{
			// Detaches both handlers first so a later run of the activity does not receive this
			// completion twice.
			_proxy.CommInitializationDone -= OnCommInitializationDone;
			_activityContent.StorageChangedEvent -= HandleCancel;

            // Cancellation is checked before Result, so a cancelled initialization ends as Cancel
            // and not as a failure.
            if (eventArgs.Cancelled)
            {
                InvokeDone(new CancelPurpose());
                return;
            }
            
            if (eventArgs.Result)
			{
				// The init succeded.
				var owp = eventArgs as OwpInitializeEventArgs;
				var featureFactory = FeatureFactoryFactory.GetWorkflowFeatureFactory();
				var featuresInDevices = featureFactory.InitializeFeatures(_activityContent.WriteDevice.Features, _activityContent.WriteDevice);
				// Maps each config-file feature to the device feature with the same id. Features
				// the device lacks become null entries, which the Exists check below skips.
				var features = _activityContent.ConvertedFeatureConfigFileData.Select(feature => featuresInDevices.Find(f => f.Feature.FeatureId == feature.FeatureId)).ToList();

                // The script runs only if initialization returned a feature result and at least
                // one configured feature can be OEM write protected.
                if (owp?.FeatureResult != null && features.Exists(f => f != null && f.IsOemWriteProtectable))
                {
                    InitializeDataHandlerScript(owp.FeatureResult);
                    return;
                }

                InvokeDone(new SuccessPurpose());
            }
			else
			{
				// Device specific error
				_activityContent.LastExitCode = ExitCode.CommunicationInitializationFailure;
				_activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.VerifyOwpPassword), Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_HandleOWPActivity_Device_Owp_Initialization_Failed));
				InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(ComponentStrings.FeaturesHandler_Activity_HandleOWPActivity_OWP_Is_Not_Enabled_In_Connected_Device), LoggableEventArgs.Levels.Error);
				FinishAsUnsuccessful();
			}
		}


		private void InitializeDataHandlerScript(FeatureResult owp)
		{
			// Uses the Production feature factory, unlike the workflow factory used in
			// OnCommInitializationDone, to obtain the OWP feature info the script will act on.
			var factory = FeatureFactoryFactory.GetFeatureFactory(ApplicationProfile.Production);
			var featuresInDevices = factory.InitializeFeatures(_activityContent.WriteDevice.Features, _activityContent.WriteDevice).ToList();

			_owpFeatureInfo = featuresInDevices.FirstOrDefault(f => f.Feature.FeatureId == FeatureSet.Owp.FeatureId);

			if (_owpFeatureInfo == null)
			{
				_activityContent.LastExitCode = ExitCode.NoOemWriteProctectionParameters;
				_activityContent.StepAndGuiMessage =
					new Tuple<string, string>(Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.VerifyOwpPassword),
						Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_HandleOWPActivity_OWP_Is_Not_Enabled_In_Connected_Device));

				InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(ComponentStrings.FeaturesHandler_Activity_HandleOWPActivity_OWP_Is_Not_Enabled_In_Connected_Device), LoggableEventArgs.Levels.Error);
				FinishAsUnsuccessful();
				return;
			}

			//Create the work items
			var initializers = new FeaturesHandlerInitializers();
			// Loads the feature script returned by initialization into the OWP feature's data
			// handler before the master handler runs it.
			initializers.InitDataHandlerScript(_activityContent.WriteDevice, _owpFeatureInfo, owp.FeatureScript);

			_masterFeatureHandler = new MasterFeatureHandlerBase();
			_masterFeatureHandler.AddFeatureInfo(_owpFeatureInfo);
			_masterFeatureHandler.SetDataHandlerFacadeEvents(_owpFeatureInfo, null, null);
			// Subscribed before HandleFeatureInfos, so a completion raised during that call is
			// still caught.
			_masterFeatureHandler.ActionDone += MasterFeatureHandlerActionDone;

			// Starts a write of the OWP feature. The result is judged in
			// MasterFeatureHandlerActionDone.
			_masterFeatureHandler.HandleFeatureInfos(ReadWriteStatus.Write, true, true, true, true);
		}


		private void WaitForUserResponseUnlessTerminating()
		{
			// In interactive mode this blocks until the user responds. Termination takes priority,
			// then an explicit Cancel; any other response leads to a retry.
			if (WaitForUserInput)
			{
				WaitForUserToCompleteInteraction();

				if (Terminating)
				{
					InvokeDone(new TerminatedPurpose());
					return;
				}

				if (_activityContent.UserAction == ToolUserAction.Cancel)
				{
					InvokeDone(new CancelPurpose());
					return;
				}

				InvokeDone(new RetryPurpose());
				return;
			}

			// Without user input, a non-terminating failure ends the activity as Failure and does
			// not retry.
			if (Terminating)
			{
				InvokeDone(new TerminatedPurpose());
				return;
			}

			InvokeDone(new FailurePurpose());
		}

		private void HandleCancel(object sender, EventArgs e)
		{
			// If Cancel Button is clicked, cancel the task
			if (_activityContent.UserAction == ToolUserAction.Cancel)
			{
				// Only a Cancel user action triggers cancellation; other storage changes are
				// ignored.
				_cancellationSource.Cancel();
			}
		}


		private void CreateCancellation()
		{
			// Disposes any earlier source before replacing it, so repeated runs do not leave
			// undisposed sources behind.
			if (_cancellationSource != null)
				_cancellationSource.Dispose();
			_cancellationSource = new CancellationTokenSource();
			_cancellationToken = _cancellationSource.Token;

		}
	}
}
