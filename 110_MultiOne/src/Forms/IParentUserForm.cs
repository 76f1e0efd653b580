using System.Windows.Forms;
using CommLayerInterface;

namespace MultiOne.Forms
{
    /// <summary>
    /// Represents the structure of a user form.
    /// </summary>
    public interface IParentUserForm
    {
        /// <summary>
        /// Informs parent form of read write activity. 
        /// </summary>
        ReadWriteStatus Status { get; }

        /// <summary>
        /// Can the Data of assosiated feature panel be read.
        /// </summary>
        /// <returns>True if data can be read, false if not.</returns>
        bool CanRead();

        /// <summary>
        /// Reads the data from the assosiated device interface.
        /// All panels read data into device interface cache with in this method.
        /// </summary>
        void Read();

        /// <summary>
        /// Automatically read the assosiated panel data from the device interface.
        /// </summary>
        void AutoRead();

        /// <summary>
        /// Can the Data of assosiated feature panel be written.
        /// </summary>
        /// <returns>True if data can be written, false if not.</returns>
        bool CanWrite();

        /// <summary>
        /// Writes the data to the assosiated device interface.
        /// All panels write data into device interface buffer with in this method.
        /// </summary>
        void Write();

        /// <summary>
        /// Can the Data of assosiated feature panel be written to the network via the assosiated device interface.
        /// </summary>
        /// <returns>True if data can be written, false if not.</returns>
        bool CanWriteNetwork();

        /// <summary>
        /// Automatically transfers data to the assosiated network via the assosiated device interface.
        /// </summary>
        void WriteNetwork();

        /// <summary>
        /// Is a Reset possible of the Panel data.
        /// </summary>
        /// <returns>returns True if a reset panel command is possible, false if not.</returns>
        bool CanReset();

        /// <summary>
        /// Resets the content of the assosiated Panel.
        /// </summary>
        void Reset();

        /// <summary>
        /// Adjusts the parent form user panel status.
        /// </summary>
        /// <param name="accessLevelId">New assosiated device interface accesslevel.</param>
        void SetAccessLevel(int accessLevelId);

        /// <summary>
        /// Adjusts the assosiated Auto Read Tick.
        /// </summary>
        /// <param name="time">Time of the tick.</param>
        void SetAutoReadTick(int time);

        /// <summary>
        /// Stops the Auto read tick of the assosiated Auto Read Tick.
        /// </summary>
        void StopAutoReadTimer();
    }
}
