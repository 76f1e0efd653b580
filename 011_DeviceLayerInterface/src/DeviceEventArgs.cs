namespace DeviceLayerInterface
{
  using System;
  using CommLayerInterface;
  using NetworkLayout;

  /// <summary>
  /// The Address Set Eventargs
  /// </summary>
  public class AddressSetEventArgs : EventArgs
  {
    /// <summary>
    /// Gets or sets the NetworkNode.
    /// </summary>
    /// <value>
    /// Network node.
    /// </value>
    public NetworkNode NetworkNode { get; set; }
  }

  /// <summary>
  /// The CollisionEventArgs
  /// </summary>
  public class CollisionEventArgs : EventArgs
  {
    /// <summary>
    /// Gets or sets a value indicating whether [collision].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [collision]; otherwise, <c>false</c>.
    /// </value>
    public bool Collision { get; set; }

    /// <summary>
    /// Gets or sets the Address on which the collision has Occured or resolved
    /// </summary>
    public object Address { get; set; }
  }

  /// <summary>
  /// Virtual Device Event Args
  /// </summary>
  public class VirtualDeviceEventArgs : EventArgs
  {
    /// <summary>
    /// Gets or sets the Virtual Device
    /// </summary>
    public IDevice VirtualDevice { get; set; }
  }

  /// <summary>
  /// Device Property Changed Eventargs
  /// </summary>
  public class DeviceEventArgs : EventArgs
  {
    /// <summary>
    /// Gets or sets the previous device.
    /// </summary>
    /// <value>
    /// The previous device.
    /// </value>
    public IDevice PreviousDevice { get; set; }

    /// <summary>
    /// Gets or sets the type of the communication.
    /// </summary>
    /// <value>
    /// The type of the communication.
    /// </value>
    public CommType CommType { get; set; }
  }

  /// <summary>
  /// The DataChangedEventArgs class
  /// </summary>
  public class DataChangedEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DataChangedEventArgs" /> class.
    /// </summary>
    /// <param name="communicationMessage">The communication message.</param>
    public DataChangedEventArgs(CommunicationMessage communicationMessage)
    {
      // The message is stored as given; a null message is not rejected.
      this.CommunicationMessage = communicationMessage;
    }

    /// <summary>
    /// Gets the communication message.
    /// </summary>
    /// <value>
    /// The communication message.
    /// </value>
    public CommunicationMessage CommunicationMessage { get; }
  }

  /// <summary>
  /// The TransactionIdAssignedEventArgs class
  /// </summary>
  public class TransactionIdAssignedEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TransactionIdAssignedEventArgs" /> class.
    /// </summary>
    /// <param name="transactionId">The transaction identifier.</param>
    public TransactionIdAssignedEventArgs(int transactionId)
    {
      // The transaction identifier is stored without any range check, so zero and negative values
      // pass through unchanged.
      this.TransactionId = transactionId;
    }

    /// <summary>
    /// Gets the transaction identifier.
    /// </summary>
    /// <value>
    /// The transaction identifier.
    /// </value>
    public int TransactionId { get; }
  }
}
