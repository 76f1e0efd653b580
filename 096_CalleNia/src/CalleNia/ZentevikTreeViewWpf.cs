/*
 * Tree view whose default style key is overridden to its own type, so WPF applies a style keyed to
 * this class.
 */
using System.Windows;
using System.Windows.Controls;

namespace CalleNia
{
    public class ZentevikTreeViewWpf : TreeView
    {
        static ZentevikTreeViewWpf()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZentevikTreeViewWpf),
                new FrameworkPropertyMetadata(typeof(ZentevikTreeViewWpf)));
        }
    }
}
