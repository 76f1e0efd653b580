/*
 * Reads DALI settings for the selected device: its short address, whether the network check
 * succeeds, and which groups contain it. Each query creates a proxy on the shared communication
 * manager, subscribes a one-shot result handler and runs inside a modal waiting dialog. The
 * handler stops that dialog, records the outcome in the shared DaliSettings object and shows any
 * error through Threading.ExecuteAction on the main form. GetDaliSettings sets the order: the
 * network check runs first, and the group query runs only when that check set _networkStatusValid.
 */
using System;
using System.Linq;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using static CommLayerInterface.Commands;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using NetworkLayout;
using LordeMex;
using Utility;
using Utility.EventArgs;

namespace MultiOne.Forms.FeaturesForm
{
    /// <summary>
    /// Class <c>FeaturesFormDaliSettingsController</c> contains the settings handling for the FeaturesForm class
    /// </summary>
    internal class FeaturesFormDaliSettingsController
    {
        // GENERIC
        private readonly IDeviceLayer _deviceLayer;
        private readonly System.Windows.Forms.Control _mainForm;
        private readonly ICommunicationManager _commManager;
        
        /// <summary>
        /// A single settings object is reused and changed by every call, so callers of
        /// GetDaliSettings receive the same instance each time.
        /// </summary>
        private readonly DaliSettings _daliSettings;

        /// <summary>
        /// Assigned by ShowWaitingForm and read by CloseWaitingForm from the result handlers, so a
        /// handler stops whichever dialog is open at that moment.
        /// </summary>
        private WaitingForm _waitingForm;

        /// <summary>
        /// True only after the last network check answered Result.OK; GetDaliSettings uses it to
        /// decide whether groups are queried.
        /// </summary>
        private bool _networkStatusValid;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceLayer">deviceLayer</param>
        /// <param name="commManager">DALI comm manager</param>
        /// <param name="mainForm">main form, the parent control of new control</param>
        internal FeaturesFormDaliSettingsController(IDeviceLayer deviceLayer, ICommunicationManager commManager, System.Windows.Forms.Control mainForm)
        {
            _deviceLayer = deviceLayer;
            _commManager = commManager;
            _mainForm = mainForm;
            _daliSettings = new DaliSettings();
        }

        internal DaliSettings GetDaliSettings()
        {
            // The short address comes from the selected node cast to DaliAddress, e.g. address 5
            // becomes the string "5".
            _daliSettings.ShortAddress = Convert.ToString(((DaliAddress)_deviceLayer.SelectedDevice.Node.Address).Address);

            CheckNetworkStatus();

            // Groups are emptied up front so a failed network check returns no stale groups, e.g.
            // on COLLISION the result carries Status "Collision" and an empty group list.
            _daliSettings.Groups.Group.Clear();
            if (_networkStatusValid)
            {
                QueryGroups();
            }

            return _daliSettings;
        }

        internal void CheckNetworkStatus()
        {
            // Reset before the check so that an earlier OK cannot carry over when this check
            // fails.
            _networkStatusValid = false;

            ShowWaitingForm(
                () =>
                {
                    CheckNetworkStatusHandler(_deviceLayer.SelectedDevice.Node);
                });
        }

        internal void QueryGroups()
        {
            // The grouping proxy queries a broadcast root whose only child is the selected device;
            // the root's Groups are read after the dialog returns.
            NetworkNode root = new NetworkNode(ProtocolType.DALI);
            root.Address = DaliAddress.BroadCastAddress;
            root.AddNode(_deviceLayer.SelectedDevice.Node);

            // ShowDialog blocks until the dialog closes, so the group loop below runs only after
            // the modal wait has ended.
            ShowWaitingForm(() =>
            {
                QueryGroupsHandler(root);
            });

            // Old group names are removed on every call, and Status is set to "Unassigned" only
            // when no group holds the device; otherwise it is cleared.
            _daliSettings.Groups.Group.Clear();
            bool unassigned = true;
            foreach (NetworkNode node in root.Groups)
            {
                if (node.HasNodes && node.Nodes.Contains(_deviceLayer.SelectedDevice.Node))
                {
                    // Group node names are reduced to what follows the prefix, e.g. "Group 3"
                    // becomes "3".
                    _daliSettings.Groups.Group.Add(node.Name.Replace("Group ", string.Empty));
                    unassigned = false;
                }
            }

            if (unassigned)
            {
                _daliSettings.Groups.Status = "Unassigned";
            }
            else
            {
                _daliSettings.Groups.Status = null;
            }
        }

        private void CheckNetworkStatusHandler(NetworkNode node)
        {
            // A new proxy is made for each check; the handler unsubscribes itself from the sender.
            var daliSettingsProxy = new DaliSettingsProxy(_commManager);
            daliSettingsProxy.NetworkStatusChecked += NetworkStatusChecked;
            daliSettingsProxy.CheckNetworkSatus(node);
        }

        private void QueryGroupsHandler(NetworkNode node)
        {
            var proxGrouping = new GroupingProxy(_commManager);

            // When the query is refused, the dialog is stopped here because ProxOnGroupsQueried is
            // not subscribed; QueryGroups then finds no group and sets Status to "Unassigned".
            if (proxGrouping.QueryGroupsAllowed(node))
            {
                proxGrouping.GroupsQueried += ProxOnGroupsQueried;
                proxGrouping.QueryGroups(node);
            }
            else
            {
                CloseWaitingForm();
                Threading.ExecuteAction(() =>
            {
                ZentevikMessageBox.Show(_mainForm, "Querying groups is not allowed.");
            }, _mainForm);
            }
        }

        private void ProxOnGroupsQueried(object sender, ResultEventArgs e)
        {
            // The handler unsubscribes before it stops the dialog; a failed query only shows a
            // message, and the groups are still read afterwards in QueryGroups.
            if (sender is GroupingProxy proxGrouping)
            {
                proxGrouping.GroupsQueried -= ProxOnGroupsQueried;
            }
            CloseWaitingForm();

            //if query does not succeed
            if (!e.Result)
            {
                Threading.ExecuteAction(() =>
                {
                    ZentevikMessageBox.Show(_mainForm, "Failed to query group configuration.");
                }, _mainForm);
            }
        }

        /// <summary>
        /// Event handler calling the acknowledging method after NetworkStatusChecked event is raised
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NetworkStatusChecked(object sender, NetworkStatusEventArgs e)
        {
            if (sender is DaliSettingsProxy proxy)
            {
                proxy.NetworkStatusChecked -= NetworkStatusChecked;
            }
            CloseWaitingForm();

            // Only OK sets _networkStatusValid; every other result writes a Status string and
            // shows a message, e.g. NO_DATA_AVAILABLE gives "NoDataAvailable".
            switch (e.Result)
            {
                case Result.COLLISION:
                    _daliSettings.Groups.Status = "Collision";
                    Threading.ExecuteAction(() =>
                {
                    ZentevikMessageBox.Show(_mainForm,
                        "Collision happened, make sure the selected device has a unique short address.");
                }, _mainForm);
                    break;
                case Result.NO_DATA_AVAILABLE:
                    _daliSettings.Groups.Status = "NoDataAvailable";
                    Threading.ExecuteAction(() =>
                {
                    ZentevikMessageBox.Show(_mainForm, "No data available, make sure the device is connected.");
                }, _mainForm);
                    break;
                case Result.OK:
                    _networkStatusValid = true;
                    break;
                default:
                    _daliSettings.Groups.Status = "Failed";
                    Threading.ExecuteAction(() =>
                {
                    ZentevikMessageBox.Show(_mainForm, "Checking network status failed.");
                }, _mainForm);
                    break;
            }
        }

        private void ShowWaitingForm(Action actionHandler)
        {
            // The using block disposes the dialog once ShowDialog returns; the action passed in is
            // handed to the WaitingForm to run.
            using (_waitingForm = new WaitingForm(actionHandler))
            {
                _waitingForm.ShowDialog(_mainForm);
            }            
        }

        private void CloseWaitingForm()
        {
            // Called by both result handlers and by the refused-query path in QueryGroupsHandler.
            _waitingForm.Stop();
        }
    }
}
