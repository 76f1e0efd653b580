/*
 * Reads a node's mode numbers and then their availability flags through a chain of asynchronous
 * data-container reads, one read at a time. ResetReads clears earlier results, queues one key per
 * mode address from the layout built in the constructor, and starts the chain. Each completion
 * callback issues the next read from the shared _keysToRead queue. The queue is then refilled with
 * one availability key per collected mode. When it empties, the modes flagged as available are
 * copied to AvailableModes and ModesRead is raised.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

internal class ModeReader
{
    #region Fields

    private readonly NetworkNode _node;
    private readonly ICommunicationManager _commManager;
    private readonly List<int> _modes;
    /// <summary>
    /// Mode numbers accepted during the mode phase, kept in the order their addresses were read.
    /// </summary>
    private readonly List<int> _temporaryModes;
    /// <summary>
    /// One flag per successful availability read, kept in read order.
    /// </summary>
    private readonly List<bool> _modesAvailability; 
    private readonly ModeLayout _layout;
    /// <summary>
    /// Pending read keys, shared by the mode phase and the availability phase.
    /// </summary>
    private readonly Queue<CommunicationMessage> _keysToRead;
    #endregion

    #region Events 

    /// <summary>
    /// Raised at the end of every chain, including chains where reads failed and AvailableModes
    /// stays empty.
    /// </summary>
    internal event EventHandler<EventArgs> ModesRead;

    #endregion

    #region Defaut Constructor

        internal ModeReader(NetworkNode node, ICommunicationManager commManager)
        {
            _node = node;
            _commManager = commManager;
            _modes = new List<int>();
            _temporaryModes = new List<int>();
            _modesAvailability = new List<bool>();
            AvailableModes = new List<int>();
            _layout = this.CreateLayout();
            _keysToRead = new Queue<CommunicationMessage>();
        }

        #endregion

    #region Properties

    internal List<int> AvailableModes { get; private set; }

    #endregion
   
     /// <summary>
     /// _modesAvailability is not cleared here; ReadModesAvailability clears it before the second
     /// phase.
     /// </summary>
     internal void ResetReads()
    {
            _modes.Clear();
            _temporaryModes.Clear();
            AvailableModes.Clear();
            _keysToRead.Clear();
            
            foreach (var addr in _layout.ModeAddresses)
            {
                this._keysToRead.Enqueue(new CommunicationMessage()
                {
                    Node = this._node,
                    DC = this._layout.DataContainerId,
                    Addr = (byte)addr
                });
            }

            this.ReadNextMode();
    }

     private void ReadNextMode()
     {
         CommunicationMessage key;

         // When no key is left, the chain moves on to the availability phase, so an empty address
         // list goes straight there.
         if (this._keysToRead.Count > StringResources.aas(2))
         {
             key = this._keysToRead.Dequeue();

             this._commManager.DataContainerRead(key.Node, key.DC, key.Addr, (byte)StringResources.aas(5),
                 OnModeRead, null);
         }
         else
         {
             this.ReadModesAvailability();
         }
     }

     private void OnModeRead(CommunicationMessage message)
     {
         // A failed read or a mode number not above the threshold ends the mode phase early. The
         // keys still queued are then dropped by the Clear in ReadModesAvailability.
         if ((int)message.Result == StringResources.aas(5))
         {
             int modeNumber = message.Data[StringResources.aas(2)];

             if (modeNumber > StringResources.aas(2))
             {
                 this._temporaryModes.Add(modeNumber);
                 this.ReadNextMode();
                 return;
             }
         }

         this.ReadModesAvailability();
     }   

     private void ReadModesAvailability()
     {
         this._modesAvailability.Clear();
         this._keysToRead.Clear();

         // The availability address for the mode at position i is taken from AddressIndexes at the
         // same position i.
         for (var i = StringResources.aas(2); i < this._temporaryModes.Count; i += StringResources.aas(5))
         {
             this._keysToRead.Enqueue(new CommunicationMessage()
             {
                 Node = this._node,
                 DC = this._layout.DataContainerId,
                 Addr = (byte)_layout.AddressIndexes[i]
             });
         }
       this.ReadNextAvailability();
     }

     private void ReadNextAvailability()
     {
         CommunicationMessage key;

         if (this._keysToRead.Count > StringResources.aas(2))
         {
             key = this._keysToRead.Dequeue();

             this._commManager.DataContainerRead(key.Node, key.DC, key.Addr, (byte)StringResources.aas(5),
                 OnModeAvailabilityRead, null);
         }
         else
         {
             CollectAvailableModes();
         }
     }

     private void OnModeAvailabilityRead(CommunicationMessage message)
     {
         // A failed read adds no flag, so the flag list ends up shorter than the mode list.
         if ((int)message.Result == StringResources.aas(5))
         {
             var mode = message.Data[StringResources.aas(2)];
             // The mode counts as available when the masked bits equal the mask.
             _modesAvailability.Add((mode & StringResources.aas(5)) == StringResources.aas(5));
         }

         ReadNextAvailability();
     }

     /// <summary>
     /// Add the available modes to the list of available modes
     /// </summary>
     private void CollectAvailableModes()
     {
         var numberOfReadModes = this._temporaryModes.Count;
         var numberOfChecks = this._modesAvailability.Count;

         // Flags line up with modes only when every availability read succeeded. If the counts
         // differ, no mode is added, but ModesRead is still raised.
         if (numberOfReadModes == numberOfChecks)
         {
             for (var i = StringResources.aas(2); i < this._temporaryModes.Count; i += StringResources.aas(5))
             {
                 if (this._modesAvailability[i])
                 {
                     this.AvailableModes.Add(this._temporaryModes[i]);
                 }
             }
         }

         RaiseModesRead();
     }

     private void RaiseModesRead()
     {
         // The null check skips raising the event when nothing is subscribed.
         if (this.ModesRead != null)
         {
             ModesRead(this, new EventArgs());
         }
     }
     #region Initialize Layout

     private ModeLayout CreateLayout()
        {
            var addrList = new List<int>();

            // Both ranges include their upper bound and step by the same increment.
            for (var count = StringResources.aas(15); count <= StringResources.aas(16); count += StringResources.aas(5))
            {
                addrList.Add(count);
            }

            var tempList = new List<int>();
            
               for (var count = StringResources.aas(17); count <= StringResources.aas(18); count += StringResources.aas(5))
               {
                tempList.Add(count);
               } 
            
            return new ModeLayout()
            {
                DataContainerId = AddressHelper.ComposeAddress(StringResources.aas(19), StringResources.aas(20)),
                ModeAddresses = addrList,
                AddressIndexes = tempList
            };
        }

     /// <summary>
     /// Holds the data container id, the addresses of the mode values, and the per-mode
     /// availability addresses, which are matched to modes by position.
     /// </summary>
     private class ModeLayout
     {
         public ushort DataContainerId { get; set; }
         public List<int> ModeAddresses { get; set; }
         public List<int> AddressIndexes { get; set; }
     }

     #endregion
}
