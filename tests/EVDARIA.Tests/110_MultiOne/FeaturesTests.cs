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

        internal static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethods(Own).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);

        private static object Field(object target, string name) =>
            (target.GetType().GetField(name, Own) ?? target.GetType().BaseType.GetField(name, Own)).GetValue(target);

        /// <summary>Answers the modal dialogs a job opens (other message boxes with OK), from a timer, while the job runs until done() holds; returns the texts shown.</summary>
        internal static List<string> Run(Action job, Func<bool> done, params (string type, Action<Form> answer)[] answers)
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

        /// <summary>Mono's file dialogs are forms of their own: type the name and press Open/Save.</summary>
        private static Action<Form> Choose(string path, List<string> filter = null) => form =>
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify)); // see ToolsTests
            var dialog = (FileDialog)Field(form, "owner");
            filter?.Add(dialog.Filter);
            ((ComboBox)Field(dialog, "fileNameComboBox")).Text = path;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Own).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
        };

        /// <summary>The test runner's domain has no entry program; the program's file jobs name its product and version: a probe becomes it.</summary>
        private static void EntryProgram()
        {
            if (Assembly.GetEntryAssembly() != null) return;
            var exe = Path.Combine(Path.GetTempPath(), "FeaturesProbe" + Guid.NewGuid().ToString("N") + ".exe");
            var compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new System.CodeDom.Compiler.CompilerParameters(new string[0], exe) { GenerateExecutable = true },
                "[assembly: System.Reflection.AssemblyProduct(\"EvdariaFeaturesProbe\")] static class P { static void Main() { } }");
            Assert.Empty(compiled.Errors);
            AppDomain.CurrentDomain.ExecuteAssembly(exe);
            Assert.NotNull(Assembly.GetEntryAssembly());
        }

        private static readonly Action<Form> Confirm = form => Call(form, "ConfirmButtonClick", form, EventArgs.Empty);
        private static readonly Action<Form> Yes = form => form.DialogResult = DialogResult.Yes;
        private static readonly Action<Form> Ok = form => form.DialogResult = DialogResult.OK;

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

        /// <summary>
        /// Closes the panel and disposes every summary panel it built for the model: it builds a new one on each feature
        /// initialisation and leaves the one before undisposed. Left so, they are finalized when the test domain unloads,
        /// where a summary view's Dispose waits for the UI thread (SummaryBase) and the test host never exits.
        /// </summary>
        private static void Close(ConfigFeaturesForm form, global::FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            var listeners = (System.ComponentModel.PropertyChangedEventHandler)typeof(global::FeatureGenerics.ViewModel.FeatureViewModel).GetField("PropertyChanged", Own).GetValue(model);
            var panels = listeners.GetInvocationList().Select(d => d.Target).OfType<Control>()
                .Select(c => { while (c.Parent != null && !(c is global::MultiOne.Forms.Summary.SummaryPanel)) c = c.Parent; return c; }).Distinct().ToList();
            form.Close();
            panels.ForEach(panel => panel.Dispose());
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
                Close(form, model);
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

        /// <summary>A feature failed during the action; the device's finalization (NFC: with its memory bank results) keeps the action failed.</summary>
        [Fact]
        public void FinalizationWithMemoryBankResultsKeepsAnEarlierFeatureFailure()
        {
            using (var bus = new SimulatedDaliBus(""))
            {
                var form = Panel(bus, null);
                var panel = typeof(global::MultiOne.Forms.FeaturesForm.FeaturesForm);
                panel.GetField("CommunicationStatus", Own).SetValue(form, false);
                CommunicationStatusEventArgs status = null;
                EventHandler<CommunicationStatusEventArgs> onStatus = (s, e) => status = e;
                ParentUserForm.CommunicationStatusEvent += onStatus;
                panel.GetMethod("DeviceCommFinalizationDone", Own).Invoke(form, new object[] { form, new InitializeFinalizeStatusEventArgs(StatusResultValue.Successful, new List<ushort>()) });
                ParentUserForm.CommunicationStatusEvent -= onStatus;
                Assert.Equal(ParentUserForm.ComResult.Failed, status.Result);
                form.Close();
            }
        }

        /// <summary>
        /// File > Save writes the selected features to the chosen XML; File > Open (filter "*.xml") puts them back on
        /// the page; a file that is no feature file shows the file handler's own message.
        /// </summary>
        /// <remarks>Save names the entry program's product and version in the file: the body runs with an entry program.</remarks>
        [Fact]
        public void SavesAndOpensAFeatureFileAndRefusesOneThatIsNot()
        {
            EntryProgram();
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            using (var bus = new SimulatedDaliBus(""))
            {
                var device = LoadDevice(bus);
                var form = Panel(bus, device);
                var model = (global::FeatureCodedMainsReceiver.CodedMainsReceiverViewModel)Unlock(form, device).ViewModel;
                model.ControlOutput.Value = 5;
                model.Validate();
                var saved = Run(() => form.SaveToFile(true), () => File.Exists(path), ("FeatureSelectionForm", Confirm), ("DialogForm", Choose(path)));
                Assert.True(File.Exists(path), string.Join(" | ", saved));
                Assert.Contains(FeatureSet.CodedMainsReceiver.FeatureId, File.ReadAllText(path));

                model.ControlOutput.Value = 1;
                var filter = new List<string>();
                Run(form.LoadFromFile, () => model.ControlOutput.Value == 5, ("DialogForm", Choose(path, filter)));
                Assert.Equal(5, model.ControlOutput.Value);
                Assert.Equal("XML files (*.xml)|*.xml", filter.Single());

                File.WriteAllText(path, "this is no feature file");
                var seen = Run(form.LoadFromFile, () => true, ("DialogForm", Choose(path)), ("ZentevikMessageBox", Ok));
                Assert.Contains(global::FeaturesHandler.FileHandler.StringsFileHandler.LocalizedText3, seen);
                Close(form, model);
            }
            File.Delete(path);
        }

        /// <summary>
        /// Export features: the export form lists the device layer's devices; Start export asks, reads the selected
        /// device (its features pass the same licence gate, so none are read, and Save stops at the missing data);
        /// with the data a licensed read gives, Save writes address, device name and feature items in the format the
        /// file name's extension chooses.
        /// </summary>
        /// <remarks>The finished page names the entry program's version: the body runs with an entry program.</remarks>
        [Fact]
        public void ExportsTheSelectedDevicesToTheFormatOfTheFileName()
        {
            EntryProgram();
            using (var bus = new SimulatedDaliBus(""))
            {
                var device = LoadDevice(bus);
                var manager = (global::CommLayer.ICommunicationManager)bus.Manager;
                using (var form = new ExportForm(global::DevLayer.DeviceLayer.GetInstance, manager, null, ApplicationProfile.QualiLiteDtl, new PreferencesManager(), ExportForm.Export.Features))
                {
                    form.Show();
                    var viewModel = (global::FeaturesHandler.Export.IExportViewModel)Field(form, "_viewModel");
                    viewModel.Devices.Single().Selected = true;
                    var seen = Run(() => Call(form, "BtnMiddleClick", form, EventArgs.Empty), () => Field(form, "_currentWizardStage").ToString() == "Finished", ("ZentevikMessageBox", Yes));
                    Assert.True(Field(form, "_currentWizardStage").ToString() == "Finished", string.Join(" | ", seen) + " " + Field(form, "_currentWizardStage") + " " + viewModel.Devices.Single().ExportState);
                    // The licence gate let no feature through: the device has no export data, and Save stops at it.
                    var exported = viewModel.Devices.Single();
                    Assert.Null(exported.ExportData);
                    var stop = Record.Exception(() => Run(() => Call(form, "BtnMiddleClick", form, EventArgs.Empty), () => true, ("DialogForm", Choose(Path.Combine(Path.GetTempPath(), "none.csv")))));
                    Assert.IsType<ArgumentNullException>(stop.InnerException);

                    // Behind the gate: the data a licensed read gives (the feature's serialized items).
                    var infos = new List<IFeatureInfo>();
                    new AdvancedFeatureFactory().AddFeaturesFromSet(new List<IFeatures> { FeatureSet.CodedMainsReceiver }, ref infos, device.Features, new Licensed());
                    exported.ExportData = infos.Single().ViewModel.Serialize();
                    foreach (var (extension, start) in new[] { ("csv", "Address"), ("xml", "<"), ("xlsx", "PK") })
                    {
                        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + extension);
                        Run(() => Call(form, "BtnMiddleClick", form, EventArgs.Empty), () => File.Exists(path), ("DialogForm", Choose(path)));
                        var text = File.ReadAllText(path).TrimStart('\uFEFF');
                        Assert.StartsWith(start, text);
                        if (extension != "xlsx") Assert.Contains("SimLED 40W DALI", text);
                        if (extension != "xlsx") Assert.Contains("ControlOutput", text);
                        File.Delete(path);
                    }
                }
            }
        }

        /// <summary>
        /// Export features: a Save that fails (the file cannot be written) shows the failure, and closing the finished
        /// export then still asks before the exported results are dropped.
        /// </summary>
        [Fact]
        public void ExportThatFailedToSaveStillAsksBeforeClosing()
        {
            EntryProgram();
            using (var bus = new SimulatedDaliBus(""))
            {
                var device = LoadDevice(bus);
                var manager = (global::CommLayer.ICommunicationManager)bus.Manager;
                using (var form = new ExportForm(global::DevLayer.DeviceLayer.GetInstance, manager, null, ApplicationProfile.QualiLiteDtl, new PreferencesManager(), ExportForm.Export.Features))
                {
                    form.Show();
                    var viewModel = (global::FeaturesHandler.Export.IExportViewModel)Field(form, "_viewModel");
                    Run(() => Call(form, "BtnMiddleClick", form, EventArgs.Empty), () => Field(form, "_currentWizardStage").ToString() == "Finished", ("ZentevikMessageBox", Yes));
                    // The results a licensed read gives (see ExportsTheSelectedDevicesToTheFormatOfTheFileName).
                    var infos = new List<IFeatureInfo>();
                    new AdvancedFeatureFactory().AddFeaturesFromSet(new List<IFeatures> { FeatureSet.CodedMainsReceiver }, ref infos, device.Features, new Licensed());
                    var exported = viewModel.Devices.Single();
                    exported.ExportData = infos.Single().ViewModel.Serialize();
                    exported.ExportState = global::FeaturesHandler.Export.ExportProcessState.Success;

                    var path = Path.Combine(Path.GetTempPath(), new string('x', 300) + ".csv");
                    var saved = Run(() => Call(form, "BtnMiddleClick", form, EventArgs.Empty), () => true, ("DialogForm", Choose(path)));
                    Assert.Contains(string.Format(ExportStrings.FileSaveFailure, path), saved);

                    var asked = Run(form.Close, () => true, ("ZentevikMessageBox", box => box.DialogResult = DialogResult.No));
                    Assert.Contains(ExportStrings.CloseExportText, asked);
                    Assert.True(form.Visible);
                }
            }
        }
    }
}
