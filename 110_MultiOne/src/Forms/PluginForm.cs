/*
 * Wraps a plugin user control in a form and drives one read for the selected device as a chain of
 * events. Device communication is set up first, optionally behind a modal waiting form. The plugin
 * then reads, and communication is finalized. Each handler unsubscribes itself and subscribes the
 * next step before starting it. Status moves from Dirty to Reading and back to Dirty.
 * _selectedDevice and _waitingForm are shared across these handlers.
 */
using System;
using System.Windows.Forms;
using CommLayerInterface;
using DeviceLayerInterface;
using LordeMex;
using PluginInterface;

namespace MultiOne.Forms
{
   public class PluginForm : ParentUserForm
   {
      /// <summary>
      /// Null when the hosted control does not implement IPluginOperation.
      /// </summary>
      private readonly IPluginOperation _plugin;
      private IDevice _selectedDevice;
      private WaitingForm _waitingForm;

      public PluginForm(FormData formData, UserControl userControl) : base(formData.DeviceLayer, formData.CommManager, formData.PreferencesManager.Preferences, formData.FocusDelegate, null)
      {
         InitializeComponent();
         _plugin = userControl as IPluginOperation;
         Controls.Add(userControl);
         // The form starts Dirty, and each read that reaches finalization or an initialization
         // failure sets it back to Dirty.
         Status = ReadWriteStatus.Dirty;
      }

      public override bool CanRead()
      {
         CheckDisposedStatus();
         return _plugin.CanRead();
      }

      public override void Read()
      {
         CheckDisposedStatus();

         // Captured once so every later handler talks to the same device; with none selected the
         // read ends here and Status stays unchanged.
         _selectedDevice = _devLayer.SelectedDevice;
         if (_selectedDevice == null)
         {
            return;
         }

         Status = ReadWriteStatus.Reading;

         // There are three paths. Setup needing user action runs behind the waiting dialog. Plain
         // setup runs directly. A device already set up goes straight to the done handler with
         // success arguments.
         if (_selectedDevice.InitializationRequiresUserAction(out string waitFormHeaderText, out string waitFormText))
         {
            _selectedDevice.CommInitializationDone += DeviceCommInitializationDone;
            // ShowDialog blocks here until the waiting form is stopped; the handler is subscribed
            // before setup starts so its completion is not missed.
            ShowWaitingForm(() => _selectedDevice.InitializeCommunication(Status, null, null), waitFormHeaderText, waitFormText);
         }
         else if (_selectedDevice.InitializationRequired())
         {
            _selectedDevice.CommInitializationDone += DeviceCommInitializationDone;
            _selectedDevice.InitializeCommunication(Status, null, null);
         }
         else
         {
            DeviceCommInitializationDone(this, new StatusEventArgs(true, false));
         }
      }

      private void CheckDisposedStatus()
      {
         if (IsDisposed)
         {
            throw new ObjectDisposedException(GetType().Name);
         }
      }

      private void DeviceCommInitializationDone(object sender, StatusEventArgs eventArgs)
      {
         _selectedDevice.CommInitializationDone -= DeviceCommInitializationDone;

         // Reading also goes ahead when setup failed only because of outdated firmware.
         if (eventArgs.Result || (eventArgs is InitializeFinalizeStatusEventArgs a && a.StatusResult.Equals(StatusResultValue.OutdatedFirmware)))
         {
            // start read
            _plugin.ReadDone += PluginOnReadDone;
            _plugin.Read();
         }
         else
         {
            HandleInitializationFailure(FeaturesForm.FeaturesFormStrings.NoDeviceDetectedMessage,
                                        FeaturesForm.FeaturesFormStrings.NoDeviceFoundTitle);
         }
      }

      /// <summary>
      /// With the waiting form showing, the message box is invoked on that form's thread and owned
      /// by it before the form is closed. Either way the finalization handler then restores Status.
      /// </summary>
      private void HandleInitializationFailure(string message, string title)
      {
         if (_waitingForm != null)
         {
            // handle cross thread access here
            _waitingForm.Invoke((Action)(() => ZentevikMessageBox.Show(_waitingForm, message, title)));
            CloseWaitingForm();
         }
         else
         {
            ZentevikMessageBox.Show(message, title);
         }

         DeviceOnCommFinalizationDone(this, new StatusEventArgs(false, false));
      }

      /// <summary>
      /// Subscribes to finalization before starting it so a synchronous completion is still caught.
      /// </summary>
      private void PluginOnReadDone(object sender, EventArgs eventArgs)
      {
         _plugin.ReadDone -= PluginOnReadDone;
         _selectedDevice.CommFinalizationDone += DeviceOnCommFinalizationDone;
         _selectedDevice.FinalizeCommunication();
      }

      private void DeviceOnCommFinalizationDone(object sender, StatusEventArgs eventArgs)
      {
         _selectedDevice.CommFinalizationDone -= DeviceOnCommFinalizationDone;

         CloseWaitingForm();
         Status = ReadWriteStatus.Dirty;
      }

      private void ShowWaitingForm(Action actionHandler, string header, string text)
      {
         // The using disposes the form once ShowDialog returns; CloseWaitingForm has cleared the
         // field by then on the paths that stop it.
         using var form = _waitingForm = new WaitingForm(actionHandler);
         _waitingForm.HeaderText = header;
         _waitingForm.CustomTextLine1 = text;
         _waitingForm.ShowDialog(this);
      }

      /// <summary>
      /// Nulling after Stop makes repeated calls, such as the one after a failure, do nothing.
      /// </summary>
      private void CloseWaitingForm()
      {
         if (_waitingForm != null)
         {
            _waitingForm.Stop();
            _waitingForm = null;
         }
      }

      private void InitializeComponent()
      {
         base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         Text = "PluginForm";
      }
   }
}
