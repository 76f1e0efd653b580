extern alias FH;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommLayerInterface;
using DeviceLayerInterface;
using EVDARIA.Tests.FeatureAlo;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeaturesHandler;
using FeaturesHandler.FeatureFactories;
using FeaturesHandler.MasterFeatureHandler;
using global::MultiOne;
using global::MultiOne.Forms;
using global::MultiOne.Forms.Export;
using global::MultiOne.Forms.FeaturesForm;
using NetworkLayout;
using Utility;
using Xunit;
using FeatureCode = FH::PrivilegesWrapper.Feature;
using PrivilegeKind = FH::PrivilegesWrapper.FeatureOperation;

namespace EVDARIA.Tests.MultiOne
{
    /// <summary>
    /// The Features panel (ConfigFeaturesForm, as FormFactory builds it) and the export form on a device of the simulated
    /// DALI bus. Identification stops at a hidden index (MultiOneTests), so each test puts the device node into the layout
    /// and the device layer the way identification and device loading would.
    /// </summary>
    [Collection("CommunicationManager")]
    public class FeaturesTests
    {
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private sealed class Licensed : IProductActivator
        {
            public bool IsFeatureEnabled(FeatureCode feature) => true;
            public bool AllowsFeatureOperation(FeatureCode feature, PrivilegeKind operation) => true;
        }

        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethods(Own).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);

        private static object Field(object target, string name) =>
            (target.GetType().GetField(name, Own) ?? target.GetType().BaseType.GetField(name, Own)).GetValue(target);

        /// <summary>Answers the modal dialogs a job opens (other message boxes with OK), from a timer, while the job runs until done() holds; returns the texts shown.</summary>
        private static List<string> Run(Action job, Func<bool> done, params (string type, Action<Form> answer)[] answers)
        {
            var seen = new List<string>();
            var pending = answers.ToList();
            var handled = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && handled.Add(f)).ToList())
                    {
                        seen.Add(form is global::LordeMex.ZentevikMessageBox ? ((Control)Field(form, "lblText")).Text : form.GetType().Name);
                        var answer = pending.FirstOrDefault(a => form.GetType().Name == a.type);
                        if (answer.answer == null)
                        {
                            if (form is global::LordeMex.ZentevikMessageBox) form.DialogResult = DialogResult.OK;
                            continue;
                        }
                        pending.Remove(answer);
                        answer.answer(form);
                    }
                };
                timer.Start();
                job();
                var until = DateTime.Now.AddSeconds(20);
                while (!done() && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(20); }
            }
            return seen;
        }

        private static readonly Action<Form> Confirm = form => Call(form, "ConfirmButtonClick", form, EventArgs.Empty);

        /// <summary>
        /// A SimLED at short address 3, as identification leaves it, loaded by the device layer. Loading stops where
        /// Device.GetFeaturesFromTable reads columns (featureIdExtension, execOrder, featureScript) the database query of
        /// another version does not return: the test gives the device the feature list that step fills and ends the
        /// load as LoadValuesFromDatabase does.
        /// </summary>
        private static global::DevLayer.Device LoadDevice(SimulatedDaliBus bus)
        {
            global::DatabaseHandler.SqliteDatabaseHandler.Instance.ValidateDatabaseConnection();
            var layer = global::DevLayer.DeviceLayer.GetInstance;
            ((IDictionary)((IDictionary)Field(layer, "_physicalDevices"))[bus.Manager.CurrentCommType]).Clear();
            var node = bus.Node;
            node.Name = "SimLED 40W DALI";
            node.Version = "1.0";
            node.NameRead = node.VersionRead = true;
            var root = bus.Manager.GetNetworkLayout(CommType.Dali).Root;
            root.AddNode(node);
            Assert.Contains("featureIdExtension", Assert.Throws<ArgumentException>(() => layer.LoadDevices(root, ApplicationProfile.QualiLiteDtl)).Message);
            var device = (global::DevLayer.Device)layer.GetPhysicalDevices().Single();
            typeof(global::DevLayer.Device).GetField("_features", Own).SetValue(device, new List<FeatureResult>
                { new FeatureResult(new FeatureSettings(FeatureSet.CodedMainsReceiver.FeatureId, 1), "CodedMainsReceiverScript") });
            typeof(global::DevLayer.Device).GetMethod("OnDeviceInitializedEvent", Own).Invoke(device, null);
            return device;
        }

        /// <summary>The Features panel as FormFactory builds it, shown, with the device selected in the network.</summary>
        private static ConfigFeaturesForm Panel(SimulatedDaliBus bus, global::DevLayer.Device device)
        {
            var layer = global::DevLayer.DeviceLayer.GetInstance;
            var formData = new FormData { DeviceLayer = layer, CommManager = (global::CommLayer.ICommunicationManager)bus.Manager, PreferencesManager = new PreferencesManager(), FocusDelegate = f => { } };
            var form = (ConfigFeaturesForm)new FormFactory(formData, null, new global::Traceability.TraceabilityController(bus.Manager), null).GetFeaturesForm(null, null);
            form.Show();
            layer.ResetSelectedDevice();
            if (device != null) layer.SetSelectedDevice(device.Node);
            Application.DoEvents();
            return form;
        }

        /// <summary>Behind the licence: the device's features as the factory builds them with a licence that allows them.</summary>
        private static IFeatureInfo Unlock(ConfigFeaturesForm form, global::DevLayer.Device device)
        {
            var infos = new List<IFeatureInfo>();
            new AdvancedFeatureFactory().AddFeaturesFromSet(new List<IFeatures> { FeatureSet.CodedMainsReceiver }, ref infos, device.Features, new Licensed());
            Call(form, "InitDeviceFeatures", infos);
            return infos.Single();
        }

        private static MultiOneFeatureInfo Page(ConfigFeaturesForm form, IDevice device) =>
            ((DeviceFeatureInfo)((IDictionary)((IDictionary)Field(form, "InfoPerDevice"))[CommType.Dali])[device]).Features.Single();

        /// <summary>
        /// Selecting the device builds its features through the licence gate (FeaturesForm.BuildFeatureList): the refusing
        /// stand-in lets none through, so the panel shows "no features" and Read is off. Behind the gate the panel shows
        /// the feature page and its summary and offers Read and Write (not Reset: the factory builds this feature
        /// without reset). Read (selection dialog, access mechanism, ExecuteAction) stops where the device's
        /// communication initialisation (010 CommInitializer) builds its result from hidden values (ValueSource.rk: the
        /// pass-through makes it "cancelled"): the panel takes its abort path, reports the end and reads nothing. The
        /// feature's own master handler, which the panel runs next (HandleNextFeature), reads, writes and verifies it.
        /// </summary>
        [Fact]
        public void ReadsAFeatureBehindTheLicenceGateAndStopsAtTheHiddenInitialisationResult()
        {
            using (var bus = new SimulatedDaliBus("<Bank number=\"0x9F\" sub=\"0\" data=\"0F 00 FF 00 07 00 00 00\" />"))
            {
                var device = LoadDevice(bus);
                var form = Panel(bus, device);
                Assert.Equal(global::MultiOne.Strings.NoFeatures, form.lblMessage.Text);
                Assert.False(form.HasFeatures || form.CanRead());

                var info = Unlock(form, device);
                Assert.True(form.CanRead() && form.CanWrite());
                Assert.False(form.CanReset());
                Assert.Equal(2, form.zentevikVerticalTabControl.Pages.Count());

                CommunicationStatusEventArgs status = null;
                EventHandler<CommunicationStatusEventArgs> onStatus = (s, e) => status = e;
                ParentUserForm.CommunicationStatusEvent += onStatus;
                Run(form.Read, () => status != null, ("FeatureSelectionForm", Confirm));
                ParentUserForm.CommunicationStatusEvent -= onStatus;
                Assert.Equal(ParentUserForm.ComResult.Succes, status.Result);
                var page = Page(form, device);
                Assert.Equal(LordeMex.ZentevikStatusTab.TabStatus.None, page.FeaturePage.Status);
                var model = (global::FeatureCodedMainsReceiver.CodedMainsReceiverViewModel)info.ViewModel;
                Assert.Equal(0, model.ControlOutput.Value);

                Func<ReadWriteStatus, Success> run = action =>
                {
                    MasterFeatureHandlerResultEventArgs done = null;
                    page.MasterFeatureHandler.ActionDone += (s, e) => done = e;
                    Run(() => page.MasterFeatureHandler.HandleFeatureInfos(action, false, false), () => done != null);
                    Thread.Sleep(300);
                    return done.ResultEventArgs.First().Success;
                };
                Assert.Equal(Success.True, run(ReadWriteStatus.Reading));
                Assert.Equal(7, model.ControlOutput.Value);
                model.ControlOutput.Value = 9;
                Assert.Equal(Success.True, run(ReadWriteStatus.Writing));
                Assert.Equal(new byte[] { 9 }, bus.Read(0x9F00, 4, 1));
                Assert.Equal(Success.True, run(ReadWriteStatus.Verifying));
                form.Close();
            }
        }

        /// <summary>Write with no device selected: the panel's own precondition message.</summary>
        [Fact]
        public void WriteWithNoDeviceSelectedReportsIt()
        {
            using (var bus = new SimulatedDaliBus(""))
            {
                var form = Panel(bus, null);
                CommunicationStatusEventArgs status = null;
                EventHandler<CommunicationStatusEventArgs> onStatus = (s, e) => status = e;
                ParentUserForm.CommunicationStatusEvent += onStatus;
                form.Write();
                ParentUserForm.CommunicationStatusEvent -= onStatus;
                Assert.Equal("FAILED: No device selected", status.Message);
                Assert.Equal(ParentUserForm.ComResult.Failed, status.Result);
                form.Close();
            }
        }
    }
}
