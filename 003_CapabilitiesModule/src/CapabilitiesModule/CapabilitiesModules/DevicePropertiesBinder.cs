/*
 * Reads a network node's configuration settings through a PropertiesReader, applies the values to
 * a DeviceProperties object, and then raises PropertiesReadEvent. The constructor builds the
 * reader. BindDeviceProperties stores the target object, subscribes OnPropertiesRead to the
 * reader's ReadCompleted event and starts the read. When the read completes, the handler
 * unsubscribes itself, applies the values using the stored mode and notifies listeners. Setting
 * ReaderCancellationToken also copies the token to the reader's StopToken.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using CommLayer;

using DeviceLayerInterface;

using NetworkLayout;

namespace CapabilitiesModule.CapabilitiesModules
{
   internal class DevicePropertiesBinder
   {
      private readonly PropertiesReader _propertiesReader;
      private readonly CapabilitiesMode      _mode;
      private          DeviceProperties             _deviceProperties;
      private          CancellationToken            _cancellationToken;
      private EventHandler<EventArgs> PropertiesRead;

      internal DevicePropertiesBinder(NetworkNode node, ICommunicationManager commManager, System.Collections.Generic.Dictionary<MemoryBank, int> memoryBankVersions, CancellationToken cancellationToken, CapabilitiesMode mode = CapabilitiesMode.Default, List<ConfigurationSetting> propertiesToFilter = null)
      {
         _mode = mode;
         _propertiesReader = new PropertiesReader(node, commManager, memoryBankVersions, cancellationToken, propertiesToFilter);
         // This runs after the reader is created, so the setter's update reaches the reader's
         // StopToken instead of being skipped by its null check.
         ReaderCancellationToken = cancellationToken;
      }

      /// <summary>
      /// Add and remove retry a compare-exchange until no other thread has changed the delegate
      /// between the read and the swap, so concurrent subscribers are not lost.
      /// </summary>
      internal event EventHandler<EventArgs> PropertiesReadEvent
      {
         add
         {
            EventHandler<EventArgs> current = PropertiesRead;
            EventHandler<EventArgs> prev;
            do
            {
               prev = current;
               var next      = (EventHandler<EventArgs>)Delegate.Combine(prev, value);
               current = System.Threading.Interlocked.CompareExchange(
                  ref PropertiesRead, next, prev);
            }
            while (current != prev);
         }

         remove
         {
            EventHandler<EventArgs> current = PropertiesRead;
            EventHandler<EventArgs> prev;
            do
            {
               prev = current;
               var next      = (EventHandler<EventArgs>)Delegate.Remove(prev, value);
               current = System.Threading.Interlocked.CompareExchange(
                  ref PropertiesRead, next, prev);
            }
            while (current != prev);
         }
      }

      internal CancellationToken ReaderCancellationToken
      {
         private get => _cancellationToken;
         set
         {
            _cancellationToken = value;
            UpdatePropertiesReaderCancellationToken();
         }
      }

      internal void BindDeviceProperties(DeviceProperties deviceProperties)
      {
         _deviceProperties = deviceProperties;
         _propertiesReader.ReadCompleted += OnPropertiesRead;

         _propertiesReader.ReadProperties();
      }

      private void OnPropertiesRead(object sender, EventArgs eventArgs)
      {
         // Unsubscribing first means a later BindDeviceProperties call adds only one handler
         // again, and one completion is not handled twice.
         _propertiesReader.ReadCompleted -= OnPropertiesRead;

         Dictionary<ConfigurationSetting, List<byte>> propertiesAndValues = _propertiesReader.PropertiesAndValues;

         PropertyApplier.ApplyDeviceProperties(propertiesAndValues, _deviceProperties, _mode);

         // Listeners are told after values are applied, so a handler sees the updated device
         // properties.
         NotifyPropertiesRead();
      }

      private void NotifyPropertiesRead()
      {
         // The local copy keeps a concurrent unsubscribe from nulling the delegate between the
         // check and the call.
         EventHandler<EventArgs> handler = PropertiesRead;
         if (handler == null)
         {
            return;
         }

         handler(this, new EventArgs());
      }

      private void UpdatePropertiesReaderCancellationToken()
      {
         if (_propertiesReader != null)
         {
            _propertiesReader.StopToken = ReaderCancellationToken;
         }
      }
   }
}
