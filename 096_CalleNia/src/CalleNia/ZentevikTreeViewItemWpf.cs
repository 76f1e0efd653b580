/*
 * Tree view item whose default style key is overridden to its own type, so WPF applies a style
 * keyed to this class.
 */
using System.Windows;
using System.Windows.Controls;

namespace CalleNia
{
    public class ZentevikTreeViewItemWpf : TreeViewItem
    {
        static ZentevikTreeViewItemWpf()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZentevikTreeViewItemWpf),
                new FrameworkPropertyMetadata(typeof(ZentevikTreeViewItemWpf)));
        }
    }
}
