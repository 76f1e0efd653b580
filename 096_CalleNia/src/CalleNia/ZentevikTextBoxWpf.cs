/*
 * Text box that exposes LabelText, LabelTextColor and a read-only HasText to its style, with the
 * style lookup key overridden to this type. HasText is refreshed after every text change, once the
 * base handling has run.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CalleNia
{
    public class ZentevikTextBoxWpf : TextBox
    {
        /// <summary>
        /// Registered without metadata, so both default to null until set.
        /// </summary>
        public static DependencyProperty LabelTextProperty;
        public static DependencyProperty LabelTextColorProperty;

        /// <summary>
        /// Key and public property for HasText; only this class holds the key, so outside code can
        /// read the value but not set it.
        /// </summary>
        private static readonly DependencyPropertyKey hasTextPropertyKey;
        private static readonly DependencyProperty hasTextProperty;

        static ZentevikTextBoxWpf()
        {
            LabelTextProperty = DependencyProperty.Register("LabelText", typeof(string), typeof(ZentevikTextBoxWpf));
            LabelTextColorProperty = DependencyProperty.Register("LabelTextColor", typeof(Brush), typeof(ZentevikTextBoxWpf));

            hasTextPropertyKey = DependencyProperty.RegisterReadOnly("HasText", typeof(bool), typeof(ZentevikTextBoxWpf), new PropertyMetadata());
            hasTextProperty = hasTextPropertyKey.DependencyProperty;

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZentevikTextBoxWpf), new FrameworkPropertyMetadata(typeof(ZentevikTextBoxWpf)));
        }

        public bool HasText
        {
            get { return (bool)GetValue(hasTextProperty); }
            private set { SetValue(hasTextPropertyKey, value); }
        }

        public string LabelText
        {
            get { return (string)GetValue(LabelTextProperty); }
            set { SetValue(LabelTextProperty, value); }
        }

        public Brush LabelTextColor
        {
            get { return (Brush)GetValue(LabelTextColorProperty); }
            set { SetValue(LabelTextColorProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);

            // True for any non-empty text, including whitespace.
            HasText = Text.Length != 0;
        }
    }
}
