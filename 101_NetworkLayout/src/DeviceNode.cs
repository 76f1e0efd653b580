using System;
using System.Collections.Generic;
using System.Data;

namespace NetworkLayout
{
    /// <summary>
    /// Device in the network tree. It tracks how far identification has got and the commissioning
    /// and update state.
    /// </summary>
    public class DeviceNode : NetworkNode
    {
        #region Fields

        private List<DeviceType> _type = new List<DeviceType>();
        private string _version = string.Empty;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceNode"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public DeviceNode(ProtocolType type)
            : base(type)
        {

        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is commissioned.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is commissioned; otherwise, <c>false</c>.
        /// </value>
        public bool IsCommissioned { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in update mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in update mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsInUpdateMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [name read].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [name read]; otherwise, <c>false</c>.
        /// </value>
        public bool NameRead { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [version read].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [version read]; otherwise, <c>false</c>.
        /// </value>
        public bool VersionRead { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [update status read].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [update status read]; otherwise, <c>false</c>.
        /// </value>
        public bool UpdateStatusRead { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is identification done.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is identification done; otherwise, <c>false</c>.
        /// </value>
        public bool IsIdentificationDone
        {
            get 
            {
                // Identification counts as done only after both the name and the version have been
                // read. UpdateStatusRead plays no part in this.
                return NameRead && VersionRead;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is virtual device.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is virtual device; otherwise, <c>false</c>.
        /// </value>
        public bool IsVirtualDevice { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is memorybank type known].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is memorybank type known]; otherwise, <c>false</c>.
        /// </value>
        public bool IsMemorybankTypeKnown { get; set; }

        /// <summary>
        /// Gets or sets the type of the family.
        /// </summary>
        /// <value>
        /// The type of the family.
        /// </value>
        public int? FamilyType { get; set; }


        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public List<DeviceType> DeviceType
		{
			get
			{
				return _type;
			}
			// Only the list reference is compared. Adding to or removing from the existing list
			// raises no change event. A new list must be assigned for listeners to be told.
			set
			{
				if (_type != value)
				{
					_type = value;
					InvokeNodeChangedEvent();
				}
			}
		}		

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public string Version
        {
            get
            {
                return _version;
            }
            // Uses an ordinal string comparison, so setting the same text again raises no event.
            set
            {
                if (_version != value)
                {
                    _version = value;
                    InvokeNodeChangedEvent();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is initialized.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is initialized; otherwise, <c>false</c>.
        /// </value>
        public bool IsInitialized { get; set; }

        public override string ToString()
        {
            // Devices that have no bus address are labelled by name and version only, without a
            // leading address.
            if (this.Address is NullAddress)
            {
                return this.Name + Strings.DeviceNode_V + this.Version;
            }

            return this.Address + " " + this.Name + Strings.DeviceNode_V + this.Version;
        }

        /// <summary>
        /// Matches on protocol type, name and version. The address is ignored, so the same kind of
        /// device at different addresses counts as equal. A node that is not a DeviceNode never
        /// matches.
        /// </summary>
        public override bool IsEqual(NetworkNode node)
        {
            if ((node.Type == this.Type)
                && (node.Name == this.Name))
            {
                DeviceNode device = node as DeviceNode;
                if ((device != null)
                    && (device.Version == _version))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The name and version rows come first. The rows from the node info are merged in after
        /// them. Merge lines the rows up by column name, so the node info must use the same two
        /// column names. An empty table from the node info adds no rows.
        /// </summary>
        public override DataTable GetProperties()
        {
            DataTable props = new DataTable();

            props.Columns.Add(Strings.SystemAttributeName, typeof(string));
            props.Columns.Add(Strings.ValueName, typeof(string));

            props.Rows.Add(Strings.LocalizedTextPf, this.Name);
            props.Rows.Add(Strings.LocalizedTextPk, this.Version);
            props.Merge(this.NodeInfo.GetProperties());

            return props;
        }
    }
}
