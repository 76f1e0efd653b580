using System.Windows.Forms;
using NetworkLayout;

namespace MultiOne.Forms.Network
{
    /// <summary>
    /// Interface for the implementation of Groups View
    /// </summary>
    internal interface IGroupsViewFactory
    {
        /// <summary>
        /// Gets the plural string of the Group in use
        /// </summary>
        /// <returns>plural string of the Group in use</returns>
        string GetGroupPluralString();

        /// <summary>
        /// Gets the plural string of the Group in use
        /// </summary>
        /// <returns>plural string of the Group in use</returns>
        string GetGroupString();

        /// <summary>
        /// Builds tree of user defined groups
        /// </summary>
        /// <returns>Returns tree of user defined groups</returns>
        TreeNode BuildTreeGroups();

        /// <summary>
        /// Builds buttons panel
        /// </summary>
        /// <returns>Returns the buttons panel</returns>
        Panel BuildButtonPanel();
    }
}
