/*
 * Keeps an ordered linked list of schedule items (commands, memory bank items and begin/end
 * for-loop markers) that XmlSerializer reads and writes through the Items array and the
 * ScheduleVersion attribute. Items added through the public edit methods or through the Items
 * setter are subscribed to PropertyChanged, so editing one clears its Response and raises
 * ScheduleItemChanged with that item as sender. Adding, inserting, removing and moving raise
 * ScheduleChanged with an action kind. For loops are a BeginForItem/EndForItem pair; removing one
 * removes its partner, found by a nesting-aware scan, and a move never puts an end marker directly
 * before its adjacent begin. After loading, Upgrade checks the version, and ParseMemoryBankDetails
 * and UpdateCommandNames push the current settings into the items.
 */
namespace Scheduler
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Runtime.InteropServices;

    #region DCSchedulerItems

    // A schedule is a collection of schedule items.
    public class Schedule
    {
        /// <summary>
        /// Written into FileVersion by the constructor; Upgrade raises versions 0 to 2 to this
        /// value.
        /// </summary>
        private const int SCHEDULE_VERSION = 4;

        /// <summary>
        /// List order is schedule order; every int index in the public API counts positions from
        /// the head through ElementAt, so each lookup walks the list.
        /// </summary>
        private System.Collections.Generic.LinkedList<ScheduleItem> _items = new System.Collections.Generic.LinkedList<ScheduleItem>();
        
        /// <summary>
        /// Add and InsertAfter switch on these values; the aliases share their numbers, so passing
        /// one reaches the same case.
        /// </summary>
        public enum ScheduleItemType
        {
            /// <summary>
            /// Command
            /// </summary>
            Command = 0,

            /// <summary>
            /// Memory bank
            /// </summary>
            MemoryBank = 1,

            /// <summary>
            /// For loop
            /// </summary>
            ForLoop = 2,

            // Spellings the scheduler form uses for the same item types.
            Cmd = Command,
            Dc = MemoryBank,
            For = ForLoop,
        }

        /// <summary>
        /// Maps command id to display name and is not serialized; it must be set before a command
        /// is added, because Insert(int) reads it without checking the key, while
        /// UpdateCommandDetails skips ids it lacks.
        /// </summary>
        [XmlIgnore()]
        public Dictionary<int, string> CommandsDictionary { get; set; }

        /// <summary>
        /// Raised with General after an add or insert, ItemsRemoved after Remove or a non-empty
        /// ClearAll, and ForUpFirstClick or ForDownFirstClick after a successful move.
        /// </summary>
        public event EventHandler<SchedulerChangedEventArgs> ScheduleChanged;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; FileVersion starts at the current
        /// version and is replaced by the file's ScheduleVersion attribute when one is read.
        /// </summary>
        public Schedule()
        {
            FileVersion = SCHEDULE_VERSION;
        }

        /// <summary>
        /// Chains to this() first so FileVersion is set before the display options are stored.
        /// </summary>
        public Schedule(bool showMemoryBankDetails, Dictionary<int, string> commandsDictionary) : this()
        {
            ShowMemoryBankDetails = showMemoryBankDetails;

            CommandsDictionary = commandsDictionary;
        }

        /// <summary>
        /// The sender passed to handlers is the changed schedule item, not this schedule.
        /// </summary>
        public event EventHandler ScheduleItemChanged;

        #region Properties

        /// <summary>
        /// Uses &amp; instead of &amp;&amp; so every item's IsValid runs even after one fails; an
        /// empty schedule is valid.
        /// </summary>
        [XmlIgnore()]
        public bool IsValid => ScheduleItems.Aggregate(true, (current, item) => current & item.IsValid());

        [XmlIgnore()]
        public LinkedList<ScheduleItem> ScheduleItems
        {
            get => _items;
            // ClearAll runs against the old list, detaching its handlers and raising ItemsRemoved
            // if it held anything, before the new list is swapped in and each of its items
            // subscribed.
            private set
            {
                ClearAll();

                _items = value;
            
                // The ScheduleItems doesn't fire when it is re-assigned, so we need to force it.
                foreach (ScheduleItem item in _items)
                {
                    item.PropertyChanged += ScheduleItem_PropertyChanged;
                }
            }
        }

        [XmlIgnore()]
        public bool ShowMemoryBankDetails { get; set; }

        /// <summary>
        /// Serialized as the ScheduleVersion attribute on the root element.
        /// </summary>
        [XmlAttribute("ScheduleVersion")] 
        public int FileVersion { get; set; }

        /// <summary>
        /// The serialized form of the list: the getter returns a snapshot array, and the setter
        /// builds a fresh linked list from the array and replaces every current item.
        /// </summary>
        public ScheduleItem[] Items
        {
            get { return _items.ToArray(); }
            set { ScheduleItems = new LinkedList<ScheduleItem>(value); }
        }
        #endregion

        /// <summary>
        /// Copies ShowMemoryBankDetails into each DcItem; other item types are left unchanged.
        /// </summary>
        public void ParseMemoryBankDetails()
        {
            foreach (ScheduleItem item in _items)
            {
                ParseCommandProperties(item);
            }
        }

        /// <summary>
        /// Refreshes each CmdItem's name from CommandsDictionary; a command whose id is missing
        /// keeps its old name.
        /// </summary>
        public void UpdateCommandNames()
        {
            foreach (ScheduleItem item in ScheduleItems)
            {
                UpdateCommandDetails(item);
            }
        }

        public void CleanCommandResponses()
        {
            foreach (ScheduleItem item in ScheduleItems)
            {
                item.Response = string.Empty;
            }
        }

        /// <summary>
        /// Versions 0 to 2 are stamped with the current version, 3 and 4 are kept as they are, and
        /// any other value throws. Example: a file at version 2 becomes 4, one at 3 stays 3, and
        /// one at 5 throws InvalidOperationException.
        /// </summary>
        public void Upgrade()
        {
            switch (FileVersion)
            {
                case 0:
                case 1:
                case 2:
                    FileVersion = SCHEDULE_VERSION;
                    break;
                case 3:
                case 4:
                    break;
                default:
                    throw new InvalidOperationException(SchedulerResources.LocalizedText33);
            }
        }

        /// <summary>
        /// Appends at the end: passing Count - 1 makes the insert helpers take their AddLast
        /// branch, which also covers an empty list, where the index is -1. A value outside the
        /// three cases returns without raising an event.
        /// </summary>
        public void Add(ScheduleItemType type)
        {
            int index = ScheduleItems.Count - 1;

            switch (type)
            {
                case ScheduleItemType.Command:
                    Insert(index);
                    break;
                case ScheduleItemType.MemoryBank:
                    InsertDC(index);
                    break;
                case ScheduleItemType.ForLoop:
                    InsertFor(index);
                    break;
                default:
                    return;
            }

            FireScheduleChanged();
        }

        /// <summary>
        /// Places the new item directly after position index, which must lie between 0 and Count -
        /// 1, so nothing can be inserted into an empty list this way; an out-of-range index is
        /// ignored and no event is raised.
        /// </summary>
        public void InsertAfter(ScheduleItemType type, int index)
        {
            if(!IsIndexValid(index))
            {
                return;
            }

            switch (type)
            {
                case ScheduleItemType.Command:
                    Insert(index);
                    break;
                case ScheduleItemType.MemoryBank:
                    InsertDC(index);
                    break;
                case ScheduleItemType.ForLoop:
                    InsertFor(index);
                    break;
                default:
                    return;
            }

            FireScheduleChanged();
        }

        /// <summary>
        /// Detaches the item's handler and, for a loop marker, also detaches and removes its
        /// matching partner, so pairs stay balanced; the items enclosed by the loop remain in the
        /// list.
        /// </summary>
        public void Remove(int index)
        {
            if(!IsIndexValid(index))
            {
                return;
            }

            var item = ScheduleItems.ElementAt(index);

            item.PropertyChanged -= ScheduleItem_PropertyChanged;

            switch (item)
            {
                case BeginForItem itemFoundBegin:
                {
                    var itemEnd = ReturnMatchingForLoopItem(itemFoundBegin);

                    if(!(itemEnd is null))
                    {
                        itemEnd.PropertyChanged -= ScheduleItem_PropertyChanged;
                        ScheduleItems.Remove(itemEnd);
                    }

                    break;
                }

                case EndForItem itemFoundEnd:
                    {
                        var itemBegin = ReturnMatchingForLoopItem(itemFoundEnd);

                        if (!(itemBegin is null))
                        {
                            itemBegin.PropertyChanged -= ScheduleItem_PropertyChanged;
                            ScheduleItems.Remove(itemBegin);
                        }
                        break;
                    }
            }

            ScheduleItems.Remove(item);
            FireScheduleItemsRemoved();
        }

        /// <summary>
        /// An empty list returns early without an event; otherwise every handler is detached before
        /// the list is cleared, and ItemsRemoved is raised once.
        /// </summary>
        public void ClearAll()
        {
            int count = ScheduleItems.Count;

            if(count <= 0)
            {
                return;
            }

            foreach (ScheduleItem itemFound in ScheduleItems)
            {
                itemFound.PropertyChanged -= ScheduleItem_PropertyChanged;
            }

            ScheduleItems.Clear();

            FireScheduleItemsRemoved();
        }

        /// <summary>
        /// Swaps the item with the one before it; index 0 and out-of-range indexes are ignored.
        /// Example: in [Begin, End], moving index 1 up is refused because the predecessor is a
        /// Begin and the item an End.
        /// </summary>
        public void MoveUpTheList(int index)
        {
            if(!IsIndexValid(index))
            {
                return;
            }

            if(index <= 0)
            {
                return;
            }

            var item = ScheduleItems.ElementAt(index);
            // The node is needed for Previous and AddBefore, which work on nodes, not indexes.
            var itemFound = ScheduleItems.Find(item);

            var itemPrevious = itemFound.Previous ?? throw new ArgumentNullException(SchedulerResources.LocalizedText32);

            var pairMatched = ShouldSwapEnclosedItem(itemPrevious.Value, item);

            if(!pairMatched)
            {
                return;
            }

            ScheduleItems.Remove(item);
            ScheduleItems.AddBefore(itemPrevious, item);
            FireForUpFirstClick();
        }

        /// <summary>
        /// Mirror of MoveUpTheList: swaps with the next item, ignores the last index, and refuses
        /// when the item is a Begin and the next item an End.
        /// </summary>
        public void MoveDownTheList(int index)
        {
            if(!IsIndexValid(index))
            {
                return;
            }

            if(index >= ScheduleItems.Count - 1)
            {
                return;
            }

            var item = ScheduleItems.ElementAt(index);
            var itemFound = ScheduleItems.Find(item);
            var itemNext = itemFound.Next ?? throw new ArgumentNullException(SchedulerResources.LocalizedText32);
            var itemNextFind = itemNext.Value;

            bool pairMatched = ShouldSwapEnclosedItem(item, itemNextFind);

            if(!pairMatched)
            {
                return;
            }

            ScheduleItems.Remove(item);
            ScheduleItems.AddAfter(itemNext, item);
            FireForDownFirstClick();
        }

        // Inserts a new command after the item given by 'index'
        private void Insert(int index)
        {
            // The new command keeps its default CmdId, whose name must be present in
            // CommandsDictionary or the lookup below throws KeyNotFoundException.
            var itemClone = new CmdItem(); 

            itemClone.CmdName = CommandsDictionary[itemClone.CmdId];

            Insert(index, itemClone);
        }

        private void InsertDC(int index)
        {
            // The new memory bank item takes the schedule's current ShowMemoryBankDetails setting.
            var item = new DcItem
            {
                ShowMemoryBankDetails = ShowMemoryBankDetails
            };

            Insert(index, item);
        }
        
        // Inserts a specific item after the item given by 'index'
        private void Insert(int index, ScheduleItem item)
        {
            item.PropertyChanged += ScheduleItem_PropertyChanged;

            if (index != ScheduleItems.Count - 1)
            {
                var itemAfter = ScheduleItems.ElementAt(index);
                var itemFound = ScheduleItems.Find(itemAfter);
                ScheduleItems.AddAfter(itemFound, item);
            }
            else
            {
                ScheduleItems.AddLast(item);
            }
        }

        /// <summary>
        /// Adds an empty loop: the begin marker goes after position index (or at the tail) and the
        /// end marker directly after it, both subscribed.
        /// </summary>
        private void InsertFor(int index)
        {
            var beginForItem = new BeginForItem();
            var endForItem = new EndForItem();

            beginForItem.PropertyChanged += ScheduleItem_PropertyChanged;
            endForItem.PropertyChanged += ScheduleItem_PropertyChanged;

            if(index == ScheduleItems.Count - 1)
            { 
                ScheduleItems.AddLast(beginForItem);
                ScheduleItems.AddLast(endForItem);
            }
            else
            { 
                var item = ScheduleItems.ElementAt(index);
                var itemFound = ScheduleItems.Find(item);
                var forItemBegin = ScheduleItems.AddAfter(itemFound, beginForItem);
                ScheduleItems.AddAfter(forItemBegin, endForItem);
            }
        }

        /// <summary>
        /// Any property change on an item clears that item's stale Response before relaying the
        /// change with the item as sender.
        /// </summary>
        private void ScheduleItem_PropertyChanged(object sender, EventArgs e)
        {
            ((ScheduleItem)sender).Response = string.Empty;

            FireScheduleItemChanged(sender);
        }

        private void FireScheduleChanged()
        {
            ScheduleChanged?.Invoke(this,
                new SchedulerChangedEventArgs(SchedulerChangedEventArgs.ChangeAction.General));
        }

        private void FireScheduleItemChanged(object changedItem)
        {
            ScheduleItemChanged?.Invoke(changedItem, new EventArgs());
        }

        private void FireScheduleItemsRemoved()
        {
            ScheduleChanged?.Invoke(this,
                new SchedulerChangedEventArgs(SchedulerChangedEventArgs.ChangeAction.ItemsRemoved));
        }

        private void FireForUpFirstClick()
        {
            ScheduleChanged?.Invoke(this,
                new SchedulerChangedEventArgs(SchedulerChangedEventArgs.ChangeAction.ForUpFirstClick));
        }

        private void FireForDownFirstClick()
        {
            ScheduleChanged?.Invoke(this,
                new SchedulerChangedEventArgs(SchedulerChangedEventArgs.ChangeAction.ForDownFirstClick));
        }

        /// <summary>
        /// True only for 0 &lt;= index &lt; Count.
        /// </summary>
        private bool IsIndexValid(int index)
        {
            if(index >= ScheduleItems.Count)
            {
                return false;
            }

            return index >= 0;
        }

        /// <summary>
        /// Walks backwards from the end marker, counting each EndForItem passed as one level deeper
        /// and each BeginForItem as one level out, stopping at a Begin seen at depth 0. Example: in
        /// [B1, B2, E2, E1] from E1, E2 makes depth 1, B2 brings it to 0, and B1 is returned.
        /// </summary>
        private ScheduleItem ReturnMatchingForLoopItem(EndForItem item)
        {
            var itemFound = ScheduleItems.Find(item);
            // An end marker at the head of the list has no partner and throws here.
            var itemFoundPrevious = itemFound.Previous ?? throw new ArgumentNullException(SchedulerResources.LocalizedText01);
            var depth = 0;

            while (itemFoundPrevious != null)
            {
                if(itemFoundPrevious.Value is BeginForItem)
                {
                    if (depth == 0)
                    {
                        break;
                    }

                    depth--;
                }
                else if(itemFoundPrevious.Value is EndForItem)
                {
                    depth++;
                }

                itemFoundPrevious = itemFoundPrevious.Previous;
            }

            // Reached when the scan runs off the head with no matching begin marker.
            if (itemFoundPrevious is null)
            {
                throw new ArgumentNullException(SchedulerResources.LocalizedText01);
            }

            return itemFoundPrevious.Value;
        }

        /// <summary>
        /// Forward mirror of the scan above: each BeginForItem passed adds a level and the first
        /// EndForItem met at depth 0 is the match; a begin marker at the tail throws
        /// ArgumentNullException, and running off the tail throws ArgumentOutOfRangeException.
        /// </summary>
        private ScheduleItem ReturnMatchingForLoopItem(BeginForItem item)
        {
            var itemFound = ScheduleItems.Find(item);
            var itemNextFind = itemFound.Next ?? throw new ArgumentNullException(SchedulerResources.LocalizedText05);
            var depth = 0;

            while (itemNextFind != null)
            {
                if(itemNextFind.Value is BeginForItem)
                {
                    depth++;
                }
                else if(itemNextFind.Value is EndForItem)
                {
                    if (depth == 0)
                    {
                        break;
                    }

                    depth--;
                }

                itemNextFind = itemNextFind.Next;
            }

            if (itemNextFind is null)
            {
                throw new ArgumentOutOfRangeException(SchedulerResources.LocalizedText05);
            }

            return itemNextFind.Value;
        }

        /// <summary>
        /// Returns false only when a begin marker is directly followed by an end marker, so moving
        /// either one of an adjacent pair cannot put the end before its begin; every other adjacent
        /// pair may be swapped.
        /// </summary>
        private bool ShouldSwapEnclosedItem(ScheduleItem firstItem, ScheduleItem secondItem)
        {
            switch (firstItem)
            {
                case BeginForItem _:
                    return !(secondItem is EndForItem);
                default:
                    return true;
            }
        }
 
        private void ParseCommandProperties(ScheduleItem scheduleItem)
        {
            switch (scheduleItem)
            {
                case DcItem dcItem:
                    dcItem.ShowMemoryBankDetails = ShowMemoryBankDetails;
                    break;
            }
        }

        /// <summary>
        /// A command whose id is not in the dictionary is left untouched instead of throwing.
        /// </summary>
        private void UpdateCommandDetails(ScheduleItem scheduleItem)
        {
            switch (scheduleItem)
            {
                case CmdItem cmdItem:
                    if (CommandsDictionary.ContainsKey(cmdItem.CmdId))
                    {
                        cmdItem.CmdName = CommandsDictionary[cmdItem.CmdId];
                    }
                    break;
            }
        }
    }

    #endregion
}
