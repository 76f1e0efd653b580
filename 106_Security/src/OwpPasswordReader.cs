/*
 * Reads the OWP password from a network node in two asynchronous steps. Configure picks a script
 * from the feature version, hooks ReadEnabled to the script's FeatureReceived event and asks the
 * node whether protection is enabled. ReadEnabled then either requests the password, hooking the
 * ReadPassword handler, or reports completion at once. Each handler unhooks itself before acting,
 * so it runs once per step. The script, node and feature lists set by Configure are shared state
 * that both later steps rely on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommLayer;
using FeatureGenerics.Scripts;
using FeatureOwp;
using FeaturesHandler;
using NetworkLayout;
using Security;
using Utility;

internal class OwpPasswordReader
{
    private readonly ICommunicationManager _commManager;
    private OwpScript _owpScript;
    private NetworkNode _node;
    private List<IFeatureInfo> _featureInfos;
    private List<OwpFeature> _features;
    private readonly string _passwordFeatureName = FeatureSet.Owp.Password;
    /// <summary>
    /// Name of the column ReadEnabled parses; Configure reassigns it to match the form of answer
    /// the chosen script version returns.
    /// </summary>
    private string _enabledName = FeatureSet.Owp.Enabled;

    public OwpPasswordReader(ICommunicationManager commManager)
    {
        _commManager = commManager;
    }

    public event EventHandler<OwpEventArgs> PasswordReadCompleted;

    public void Configure(NetworkNode node, List<IFeatureInfo> featureInfos, int featureVersion)
    {
        if (featureInfos != null)
        {
            // One OwpFeature is built per info whose feature has an id, and entries with a null
            // Feature or null id are skipped; when featureInfos is null the previous list is kept.
            _features = featureInfos.Where(featureInfo => featureInfo.Feature?.FeatureId != null)
                .Select(featureInfo => new OwpFeature(featureInfo.Feature.FeatureId, false)).ToList();
        }

        _featureInfos = featureInfos;
        _node = node;
        _owpScript = GetScript(featureVersion);
        if (_owpScript == null)
        {
            // With no script nothing is read and no completion event is raised.
            return;
        }

        // The handler is attached before the read is issued, so a reply raised during the call is
        // still handled.
        _owpScript.FeatureReceived += ReadEnabled;
        // These script versions answer with lists of enabled feature ids, while V1 answers with a
        // single flag; the column name set here must match what ReadEnabled parses.
        if (_owpScript is OwpScriptV7 || _owpScript is OwpScriptV6 || _owpScript is OwpScriptV5 || _owpScript is OwpScriptV4
            || _owpScript is OwpScriptV3 || _owpScript is OwpScriptV2)
        {
            _enabledName = FeatureSet.Owp.EnabledFeatures;
            ((OwpScriptV2)_owpScript).ReadEnabledFeatures(_node, _features);
            return;
        }

        if (_owpScript is OwpScriptV1)
        {
            _enabledName = FeatureSet.Owp.Enabled;
            ((OwpScriptV1)_owpScript).ReadEnabled(_node);
        }
    }

    private void ReadEnabled(object sender, FeatureEventArgs featureEventArgs)
    {
        _owpScript.FeatureReceived -= ReadEnabled;
        var enabledResult = _owpScript.GetData(_enabledName);
        // On a null result completion is reported as failed, with no password bytes.
        if (enabledResult == null)
        {
            PasswordReadCompleted?.Invoke(this, new OwpEventArgs(false, false, null));
            return;
        }

        bool enabled = false;
        if (_enabledName == FeatureSet.Owp.Enabled)
        {
            // Single-flag form: only the first row is read.
            enabled = (bool) enabledResult.Rows[0][_enabledName];
        }
        else if (_enabledName == FeatureSet.Owp.EnabledFeatures)
        {
            // List form: ids from all rows are merged, and protection counts as enabled if a
            // selected feature info matches one of them or is the OWP feature itself. An empty
            // list leaves it false, and the break leaves only the inner loop.
            var enabledProtections = new List<string>();
            for (int i = 0; i < enabledResult.Rows.Count; i++)
            {
                enabledProtections.AddRange((List<string>)enabledResult.Rows[i][_enabledName]);
            }

            foreach (var enabledProtection in enabledProtections)
            {
                foreach (var featureInfo in _featureInfos)
                {
                    if (enabledProtection.Equals(featureInfo.Feature.FeatureId) || featureInfo.Feature.FeatureId == FeatureSet.Owp.FeatureId)
                    {
                        if (featureInfo.Selected)
                        {
                            enabled = true;
                            break;
                        }
                    }
                }
            }
        }

        if (enabled)
        {
            // The second handler is hooked before the password is requested.
            _owpScript.FeatureReceived += ReadPassword;
            _owpScript.ReadPassword(_node);
        }
        else
        {
            // Protection off: the enabled-read result is passed on with the second flag false and
            // no bytes, and no password read is made.
            PasswordReadCompleted?.Invoke(this, new OwpEventArgs(featureEventArgs.Result, false, null));
        }
    }

    private void ReadPassword(object sender, FeatureEventArgs featureEventArgs)
    {
        _owpScript.FeatureReceived -= ReadPassword;
        ReadPassword(featureEventArgs.Result);
    }

    private void ReadPassword(bool success)
    {
        byte[] passwordBytes = null;
        if (success)
        {
            var passwordResult = _owpScript.GetData(_passwordFeatureName);
            // The stored value is parsed as a uint and turned into four bytes in the host's byte
            // order, e.g. "258" gives 02 01 00 00 on a little-endian host.
            passwordBytes = BitConverter.GetBytes(uint.Parse(passwordResult.Rows[0][_passwordFeatureName].ToString()));
        }

        PasswordReadCompleted?.Invoke(this, new OwpEventArgs(success, true, passwordBytes));
    }

    private OwpScript GetScript(int featureVersion)
    {
        // Versions 1 and 2 both use OwpScriptV1; from 3 on, version n uses OwpScriptV(n-1), so 8
        // gives OwpScriptV7. Any other value, such as 0 or 9, throws.
        switch (featureVersion)
        {
            case 1:
            case 2:
                return (OwpScript)new FeatureOwp.FeatureOwp().GetScript("OwpScriptV1", _commManager, null);
            case 3:
                return (OwpScript)new FeatureOwp.FeatureOwp().GetScript("OwpScriptV2", _commManager, null);
            case 4:
                return (OwpScript)new FeatureOwp.FeatureOwp().GetScript("OwpScriptV3", _commManager, null);
            case 5:
                return (OwpScript)new FeatureOwp.FeatureOwp().GetScript("OwpScriptV4", _commManager, null);
            case 6:
                return (OwpScript)new FeatureOwp.FeatureOwp().GetScript("OwpScriptV5", _commManager, null);
            case 7:
                return (OwpScript)new FeatureOwp.FeatureOwp().GetScript("OwpScriptV6", _commManager, null);
            case 8:
                return (OwpScript)new FeatureOwp.FeatureOwp().GetScript("OwpScriptV7", _commManager, null);
            default:
                throw new ArgumentException(string.Format("Unsupported feature version: {0}", featureVersion));
        }
    }
}
