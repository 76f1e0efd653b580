/*
 * Combo box item whose default style key is overridden to its own type, so WPF applies a style
 * keyed to this class; OnApplyTemplate only defers to the base.
 */
using System.Windows;
using System.Windows.Controls;

namespace CalleNia
{
    public class ZentevikComboBoxItemWpf : ComboBoxItem
    {
        static ZentevikComboBoxItemWpf()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZentevikComboBoxItemWpf),
                new FrameworkPropertyMetadata(typeof(ZentevikComboBoxItemWpf)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
    }
}
