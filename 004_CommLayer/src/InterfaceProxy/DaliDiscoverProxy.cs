using System;
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;
using Utility;

namespace CommLayer.InterfaceProxy
{
    /// <summary>
    /// Holds a reference to the selected implementation of <see cref="IDaliDiscover"/> (depending on the current comm mode)
    /// and handles forwarding communication events and calling respective functions.
    /// </summary>
    public class DaliDiscoverProxy
    {
      /// <summary>
      /// The default for customAddress when no specific address is passed to
      /// ScanByRandomAddressAndCommission.
      /// </summary>
      private const byte BROADCAST_ADDRESS = 0xFF;

      private readonly IDaliDiscover _daliDiscover;

      public DaliDiscoverProxy(ICommunicationManager commManager)
      {
        var commHandler = commManager.GetCommunicationHandler(commManager.CurrentCommType);
        // The 'as' cast leaves _daliDiscover null when the active handler does not implement
        // IDaliDiscover. Every public method then reports a failed or empty result right away on
        // the calling thread instead of throwing.
        _daliDiscover = commHandler as IDaliDiscover;
      }

      /// <summary>
      /// This event will be fired whenever the discover status changes (state and/or progress).
      /// </summary>
      public event EventHandler<DiscoverStatusEventArgs> DiscoverStatusEvent;

      /// <summary>
      /// This event will be fired whenever a short address scan completed (success or not).
      /// </summary>
      public event EventHandler<ScanByShortAddressEventArgs> ScanByShortAddressDone;

      /// <summary>
      /// This event will be fired whenever a random address scan and commission completed (success or not).
      /// </summary>
      public event EventHandler<ScanByRandomAddressAndCommissionEventArgs> ScanByRandomAddressAndCommissionDone;

      /// <summary>
      /// This event will be fired whenever a "scan single device and commission" completed (success or not).
      /// </summary>
      public event EventHandler<ScanSingleDeviceAndCommissionEventArgs> ScanSingleDeviceAndCommissionDone;

      /// <summary>
      /// This event will be fired whenever a complete network reset completed (success or not).
      /// </summary>
      public event EventHandler<BooleanResultEventArgs> CompleteResetDone;

      /// <summary>
      /// This event will be fired whenever a DALI devices init completed.
      /// </summary>
      public event EventHandler DeviceInitDone;

      public void ScanByRandomAddressAndCommission(byte customAddress = BROADCAST_ADDRESS)
      {
        if (_daliDiscover == null)
        {
          // With no implementation, subscribers get an empty map and false rather than null, so
          // they can read the result without null checks.
          FireScanByRandomAddressAndCommissionDone(new Dictionary<byte, bool>(), false);
        }
        else
        {
          // Handlers are attached before the worker thread starts, so a scan that ends at once
          // cannot raise its events before anyone is listening.
          _daliDiscover.DiscoverStatusEvent += DaliDiscover_DiscoverStatusEvent;
          _daliDiscover.ScanByRandomAddressAndCommissionDone += DaliDiscover_ScanByRandomAddressAndCommissionDone;
          // doing this in a separate thread to prevent blocking the calling UI thread.
          Threading.ThreadedExecution(() => _daliDiscover.ScanByRandomAddressAndCommission(customAddress));
        }
      }

      public void ScanByShortAddress()
      {
        if (_daliDiscover == null)
        {
          // An empty device map with a count of ZERO stands for "nothing found" when no
          // implementation is available.
          FireScanByShortAddressDone(new DiscoveredDevices(new Dictionary<byte, NumberOfDevices>(), NumberOfDevices.ZERO), false);
        }
        else
        {
          _daliDiscover.DiscoverStatusEvent += DaliDiscover_DiscoverStatusEvent;
          _daliDiscover.ScanByShortAddressDone += DaliDiscover_ScanByShortAddressDone;
          // doing this in a separate thread to prevent blocking the calling UI thread.
          Threading.ThreadedExecution(ScanByShortAddress_Thread);
        }
      }

      public void ScanSingleDeviceAndCommission()
      {
        if (_daliDiscover == null)
        {
          // A null short address together with false means no device was commissioned.
          FireScanSingleDeviceAndCommissionDone(null, false);
        }
        else
        {
          _daliDiscover.DiscoverStatusEvent += DaliDiscover_DiscoverStatusEvent;
          _daliDiscover.ScanSingleDeviceAndCommissionDone += DaliDiscover_ScanSingleDeviceAndCommissionDone;
          // doing this in a separate thread to prevent blocking the calling UI thread.
          Threading.ThreadedExecution(ScanSingleDeviceAndCommission_Thread);
        }
      }

      /// <summary>
      /// The devices map and node are captured by the lambda and read later on the worker thread.
      /// </summary>
      public void InitAndIdentifyDevices(Dictionary<byte, bool> devices, NetworkNode node)
      {
        if (_daliDiscover == null)
        {
          // Init has no success flag, so without an implementation subscribers only learn that the
          // job ended.
          FireDeviceInitDone();
        }
        else
        {
          _daliDiscover.DeviceInitDone += DaliDiscover_DeviceInitDone;
          // doing this in a separate thread to prevent blocking the calling UI thread.
          Threading.ThreadedExecution(() => _daliDiscover.InitAndIdentifyDevices(devices, node));
        }
      }

      /// <summary>
      /// Returns false only when no implementation exists. Otherwise the abort request is passed on
      /// and true is returned.
      /// </summary>
      public bool AbortScan()
      {
        if (_daliDiscover == null)
        {
          return false;
        }

        // Only the status handler is detached here. The done handler stays attached, so the
        // implementation's completion event still reaches subscribers and still detaches it.
        _daliDiscover.DiscoverStatusEvent -= DaliDiscover_DiscoverStatusEvent;
        _daliDiscover.AbortScan();

        return true;
      }

      /// <summary>
      /// False whenever no implementation is available, so callers can hide abort controls before
      /// calling AbortScan.
      /// </summary>
      public bool AbortScanSupported()
      {
        return _daliDiscover != null && _daliDiscover.AbortScanSupported();
      }

      public bool AbortDeviceIdentificationSupported()
      {
        return true;
      }

      /// <summary>
      /// Forwarded with the proxy as sender. These may run on the background scan thread, so UI
      /// subscribers have to marshal to their own thread.
      /// </summary>
      private void DaliDiscover_DiscoverStatusEvent(object sender, DiscoverStatusEventArgs e)
      {
        FireDiscoverStatusEvent(e);
      }

      private void DaliDiscover_ScanByRandomAddressAndCommissionDone(object sender, ScanByRandomAddressAndCommissionEventArgs e)
      {
        // Both handlers are detached before the result is forwarded. A subscriber that starts
        // another scan from the done event then attaches fresh handlers, and repeated scans do not
        // stack duplicates that would forward each event twice.
        _daliDiscover.DiscoverStatusEvent -= DaliDiscover_DiscoverStatusEvent;
        _daliDiscover.ScanByRandomAddressAndCommissionDone -= DaliDiscover_ScanByRandomAddressAndCommissionDone;

        FireScanByRandomAddressAndCommissionDone(e.ShortAddresses, e.Success);
      }

      private void DaliDiscover_ScanByShortAddressDone(object sender, ScanByShortAddressEventArgs e)
      {
        _daliDiscover.DiscoverStatusEvent -= DaliDiscover_DiscoverStatusEvent;
        _daliDiscover.ScanByShortAddressDone -= DaliDiscover_ScanByShortAddressDone;

        FireScanByShortAddressDone(e.DiscoveredDevices, e.Success);
      }

      private void DaliDiscover_ScanSingleDeviceAndCommissionDone(object sender, ScanSingleDeviceAndCommissionEventArgs e)
      {
        _daliDiscover.DiscoverStatusEvent -= DaliDiscover_DiscoverStatusEvent;
        _daliDiscover.ScanSingleDeviceAndCommissionDone -= DaliDiscover_ScanSingleDeviceAndCommissionDone;

        FireScanSingleDeviceAndCommissionDone(e.ShortAddress, e.Success);
      }

      private void DaliDiscover_CompleteResetDone(object sender, BooleanResultEventArgs e)
      {
        // Detaches itself before forwarding, like the other done handlers, so one reset result is
        // reported once.
        _daliDiscover.CompleteResetDone -= DaliDiscover_CompleteResetDone;

        FireCompleteResetDone(e.Success);
      }

      private void DaliDiscover_DeviceInitDone(object sender, EventArgs eventArgs)
      {
        _daliDiscover.DeviceInitDone -= DaliDiscover_DeviceInitDone;

        FireDeviceInitDone();
      }

      private void FireScanByShortAddressDone(DiscoveredDevices discoveredDevices, bool success)
      {
        if (ScanByShortAddressDone != null)
        {
          ScanByShortAddressDone(this, new ScanByShortAddressEventArgs(discoveredDevices, success));
        }
      }

      private void FireScanByRandomAddressAndCommissionDone(Dictionary<byte, bool> shortAddresses, bool success)
      {
        if (ScanByRandomAddressAndCommissionDone != null)
        {
          ScanByRandomAddressAndCommissionDone(this, new ScanByRandomAddressAndCommissionEventArgs(shortAddresses, success));
        }
      }

      private void FireScanSingleDeviceAndCommissionDone(byte? shortAddress, bool success)
      {
        if (ScanSingleDeviceAndCommissionDone != null)
        {
          ScanSingleDeviceAndCommissionDone(this, new ScanSingleDeviceAndCommissionEventArgs(shortAddress, success));
        }
      }

      private void FireCompleteResetDone(bool success)
      {
        if (CompleteResetDone != null)
        {
          CompleteResetDone(this, new BooleanResultEventArgs(success));
        }
      }

      private void FireDeviceInitDone()
      {
        if (DeviceInitDone != null)
        {
          DeviceInitDone(this, new EventArgs());
        }
      }

      private void FireDiscoverStatusEvent(DiscoverStatusEventArgs e)
      {
        // The delegate is copied to a local so that a subscriber removed between the null check
        // and the call cannot turn it null.
        var handler = DiscoverStatusEvent;
        if (handler == null)
        {
          return;
        }

        handler(this, e);
      }

      #region thread starters

      private void ScanByShortAddress_Thread()
      {
        _daliDiscover.ScanByShortAddress();
      }

      private void ScanSingleDeviceAndCommission_Thread()
      {
        _daliDiscover.ScanSingleDeviceAndCommission();
      }

      #endregion
    }
}
