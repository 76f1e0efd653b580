using System;
using System.Collections.Generic;
using System.Linq;
using ConversionWrapper;
using CommLayer;
using DeviceLayerInterface;
using FeaturesHandler;
using NetworkLayout;
using Security;
using SecurityInterface;
using Utility;

// ReSharper disable once CheckNamespace
internal class FeatureAwarePasswordStrategy : OwpStrategy
{
    private readonly List<IFeatureInfo> _featureInfos;
    private OwpPasswordReader _facade;

    private byte[] _passwordToCheck;
    private int _featureVersion;

    public FeatureAwarePasswordStrategy(int featureVersion, List<IFeatureInfo> featureInfos)
    {
        FeatureVersion = featureVersion;
        _featureInfos = featureInfos;
    }

    protected int FeatureVersion
    {
        get { return _featureVersion; }
        private set { _featureVersion = value; }
    }

    public override void VerifyPassword(byte[] password, ApplicationProfile profile, ICommunicationManager commManager, bool setPassword, NetworkNode node)
    {
        // A null password becomes 8 zero bytes, so with setPassword true the stored value is never
        // null.
        if (password == null)
            password = new byte[8];

        // Livia reports success without reading the password from the device.
        if (profile == ApplicationProfile.ZENTEVIK_Livia)
        {
            InvokePasswordVerified(OemProtectionStatus.Verified,
                string.Empty);
            return;
        }

        // With setPassword false, the value from an earlier call, or null, is kept for the
        // comparison.
        if (setPassword)
            _passwordToCheck = password;

        // A new reader is created per call. The handler detaches itself, so earlier readers stop
        // reporting.
        _facade = new OwpPasswordReader(commManager);
        _facade.PasswordReadCompleted += offFeatureset_PasswordVerified;
        _facade.Configure(node, _featureInfos, FeatureVersion);
    }

    public override void VerifyPassword(string password, ApplicationProfile profile, ICommunicationManager commManager, bool setPassword, NetworkNode node)
    {
        byte[] passwordB = null;

        if (!string.IsNullOrEmpty(password))
            passwordB = ConversionDllWrapper.DeConvert(password);
        VerifyPassword(passwordB, profile, commManager, setPassword, node);
    }

    public override void EndCommunication(ICommunicationManager commManager, IDeviceLayer devLayer)
    {
        
    }

    private void offFeatureset_PasswordVerified(object sender, OwpEventArgs owpEventArgs)
    {
        _facade.PasswordReadCompleted -= offFeatureset_PasswordVerified;

        var protectionOperationStatus = OemProtectionStatus.Verified;
        var message = string.Empty;

        // Order matters. A failed read wins first, and the null check on _passwordToCheck must
        // precede SequenceEqual, which would otherwise receive null.
        if (!owpEventArgs.Success)
        {
            protectionOperationStatus = OemProtectionStatus.VerifiedWithBlankPassword;
            message = Strings.LocalizedMessage6;
        }
        else if (owpEventArgs.PasswordData != null && _passwordToCheck == null)
        {
            protectionOperationStatus = OemProtectionStatus.NullOrInvalidPassword;
            message = Strings.LocalizedMessage7;
        }
        else if (owpEventArgs.PasswordData != null && !owpEventArgs.PasswordData.SequenceEqual(_passwordToCheck))
        {
            protectionOperationStatus = OemProtectionStatus.NullOrInvalidPassword;
            message = Strings.LocalizedMessage9;
        }
        else if (!owpEventArgs.PasswordEnabled && _passwordToCheck != null)
        {
            protectionOperationStatus = OemProtectionStatus.ExceptionOccurred;
            message = Strings.LocalizedMessage5;
        }

        InvokePasswordVerified(protectionOperationStatus, message);
    }
}
