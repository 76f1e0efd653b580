using System.Collections.ObjectModel;

namespace MultiOne.Forms.Network
{
    /// <summary>A list that tells its observers when items are added or removed.</summary>
    internal class ObservableList<T> : ObservableCollection<T>
    {
    }
}
