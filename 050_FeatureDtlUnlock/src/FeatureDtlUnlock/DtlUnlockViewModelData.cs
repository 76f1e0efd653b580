using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureDtlUnlock
{
    public class DtlUnlockViewModelData : FeatureViewModel
    {
        private const int UNLOCK_COMMAND_DISABLED = 0;
        private const int UNLOCK_COMMAND_ENABLED = 1;
        private const int LOCK_STATUS_UNLOCKED = 0;
        private const int LOCK_STATUS_LOCKED = 1;

        public DtlUnlockViewModelData(string featureId, string readableName, int featureVersion =1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            InitializeParameterDictionary();
            InitializeParameterValues();
            ValidateModelDelegate = DtlUnlockValidator.ValidateViewModel;
            CorrectModelDelegate = DtlUnlockValidator.ValidateModelValues;
        }
        
        private DtlUnlockViewModelData(DtlUnlockViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            ValidateModelDelegate = DtlUnlockValidator.ValidateViewModel;
            CorrectModelDelegate = DtlUnlockValidator.ValidateModelValues;
            
            InitializeParameterDictionary();
            IsUnlockStatusAvailable = model.IsUnlockStatusAvailable;
            UnlockCommandValue.Value = model.UnlockCommandValue.Value;
            LockStatusValue.Value = model.LockStatusValue.Value;
            base.Copy(model);
        }

        public Parameter<byte> UnlockCommandValue => (Parameter<byte>)Parameters[FeatureSet.DtlUnlock.UnlockCommand];
        public Parameter<byte> LockStatusValue => (Parameter<byte>)Parameters[FeatureSet.DtlUnlock.LockStatus];
        public bool IsUnlockStatusAvailable { get; set; }

        public override object Clone()
        {
            return new DtlUnlockViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            if (!(model is DtlUnlockViewModelData otherModel))
            {
                throw new System.ArgumentException(Strings.ResourceText);
            }
            base.Copy(model);
            IsUnlockStatusAvailable = otherModel.IsUnlockStatusAvailable;
            UnlockCommandValue.Value = otherModel.UnlockCommandValue.Value;
            LockStatusValue.Value = otherModel.LockStatusValue.Value;
            
            InvokeViewModelChanged(false);
        }
        
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (!(other is DtlUnlockViewModelData otherData))
            {
                return false;
            }
            
            if (compareConfiguration)
            {
                // Synchronizing the lock status out-of-rule. 
                // This is because DTL unlock lock status is internally controlled by the changes in UnlockCommand, from its setter's callback.
                // So the LockStatus parameter will always be out of synchronization when comparing configurations with a 
                // device, since it won't receive a setter call from itself to update its lock status value. A device's lock status value
                // change only occurs through changes within UnlockCommand parameter.
                if (otherData.LockStatusValue.Value != LOCK_STATUS_UNLOCKED && LockStatusValue.Value == LOCK_STATUS_UNLOCKED)
                {
                    LockStatusValue.Value = otherData.LockStatusValue.Value;
                }
            }
            // Synchronizing the command parameter out-of-rule. 
            // This is because DTL unlock command parameter is internally controlled by the LockStatus change only when we have a status available.
            // So if a device has it, and our active ViewModel hasn't it, then we must synchronize the value to avoid comparison problems.
            if (otherData.UnlockCommandValue.Value != UnlockCommandValue.Value)
            {
                UnlockCommandValue.Value = otherData.UnlockCommandValue.Value;
            }
            return base.EqualsWithParams(other, compareEnable, compareConfiguration);
        }
        
        public sealed override void InitializeParameterDictionary()
        {
            Parameters = new System.Collections.Generic.Dictionary<string, Parameter>
            {
                {
                    FeatureSet.DtlUnlock.UnlockCommand, new Parameter<byte>(FeatureSet.DtlUnlock.UnlockCommand, Strings.UnlockCommandName, true, ConstNumberOfBytes.BYTE, false)
                },
                {
                    FeatureSet.DtlUnlock.LockStatus, new Parameter<byte>(FeatureSet.DtlUnlock.LockStatus, Strings.LockStatusName, true, ConstNumberOfBytes.BYTE, false)
                }
            };
        }

        private void InitializeParameterValues()
        {
            _enabled = true;
            UnlockCommandValue.Min = UNLOCK_COMMAND_DISABLED;
            UnlockCommandValue.Max = UNLOCK_COMMAND_ENABLED;
            UnlockCommandValue.Value = UNLOCK_COMMAND_DISABLED;
            LockStatusValue.Min = LOCK_STATUS_UNLOCKED;
            LockStatusValue.Max = LOCK_STATUS_LOCKED;
            LockStatusValue.Value = LOCK_STATUS_LOCKED;
        }
    }
}
