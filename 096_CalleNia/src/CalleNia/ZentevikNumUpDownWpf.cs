/*
 * Integer up/down control: a TextBox subclass whose template supplies an inner text box and two
 * repeat buttons, which OnApplyTemplate finds by part name and wires up. Every edit of the inner
 * text passes through the TextChanged handler. That handler clears text that is not all digits,
 * clamps parsed values to Minimum and Maximum, and falls back to DefaultValue when conversion
 * fails. The buttons step the value by one inside the range and snap out-of-range text to the
 * nearest bound. OnApplyTemplate must run before any handler, since they all read the inner text
 * box it stores.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CalleNia
{
    /// <summary>
    /// Names the template parts OnApplyTemplate looks up; GetTemplateChild returns null for a
    /// missing part, and OnApplyTemplate then skips wiring that part.
    /// </summary>
    [TemplatePart(Name = TextBox, Type = typeof(System.Windows.Controls.TextBox))]
    [TemplatePart(Name = IncrementButton, Type = typeof(RepeatButton))]
    [TemplatePart(Name = DecrementButton, Type = typeof(RepeatButton))]
    public class ZentevikNumUpDownWpf : TextBox
    {
        /// <summary>
        /// Upper bound, inclusive: text equal to it is kept and anything above it is replaced by
        /// it. Defaults to 100.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(int), typeof(ZentevikNumUpDownWpf), new UIPropertyMetadata(100));

        /// <summary>
        /// Value written when the text cannot be converted to an int, and the starting value when
        /// the template's text is not a number; GetProperDefaultValue may overwrite it with a
        /// bound.
        /// </summary>
        public static readonly DependencyProperty DefaultValueProperty =
            DependencyProperty.Register("DefaultValue", typeof(int), typeof(ZentevikNumUpDownWpf), new UIPropertyMetadata(0));

        /// <summary>
        /// Lower bound, inclusive; defaults to 0.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(int), typeof(ZentevikNumUpDownWpf), new UIPropertyMetadata(0));

        /// <summary>
        /// Inside this class the constant's name hides the TextBox type, which is why the type is
        /// spelled out as System.Windows.Controls.TextBox.
        /// </summary>
        private const string TextBox = "PART_TextBox";
        private const string IncrementButton = "PART_IncrementButton";
        private const string DecrementButton = "PART_DecrementButton";

        /// <summary>
        /// Read-only HasText: only this class holds the key, so outside code can read the value but
        /// not set it.
        /// </summary>
        private static readonly DependencyPropertyKey hasTextPropertyKey;
        private static readonly DependencyProperty hasTextProperty;

        private System.Windows.Controls.TextBox _textBox;
        private RepeatButton _incrementButton;
        private RepeatButton _decrementButton;

        static ZentevikNumUpDownWpf()
        {
            hasTextPropertyKey = DependencyProperty.RegisterReadOnly("HasText", typeof(bool), typeof(ZentevikNumUpDownWpf), new PropertyMetadata());
            hasTextProperty = hasTextPropertyKey.DependencyProperty;

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZentevikNumUpDownWpf), new FrameworkPropertyMetadata(typeof(ZentevikNumUpDownWpf)));
        }

        public bool HasText
        {
            get { return (bool)GetValue(hasTextProperty); }
            private set { SetValue(hasTextPropertyKey, value); }
        }

        public int Maximum
        {
            get { return (int)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public int Minimum
        {
            get { return (int)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public int DefaultValue
        {
            get { return (int)GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _textBox = GetTemplateChild(TextBox) as System.Windows.Controls.TextBox;

            if (_textBox != null)
            {
                _textBox.TextChanged += TextBoxTextChangedEventHandler;

                // Empty or non-digit template text is replaced by DefaultValue clamped into range.
                // The handler is attached first, so this assignment also passes through
                // TextBoxTextChangedEventHandler.
                if (!IsTextValueProperNumber())
                {
                    _textBox.Text = GetProperDefaultValue().ToString();
                }
            }

            _incrementButton = GetTemplateChild(IncrementButton) as RepeatButton;

            if (_incrementButton != null)
            {
                _incrementButton.Click += IncrementButtonPressedEventHandler;
            }

            _decrementButton = GetTemplateChild(DecrementButton) as RepeatButton;

            if (_decrementButton != null)
            {
                _decrementButton.Click += DecrementButtonPressedEventHandler;
            }
        }

        /// <summary>
        /// Clamps DefaultValue into [Minimum, Maximum] and writes the clamped value back. For
        /// example, with Minimum 0, Maximum 100 and DefaultValue 150, it returns 100 and
        /// DefaultValue becomes 100.
        /// </summary>
        private int GetProperDefaultValue()
        {
            int validValue;

            if (DefaultValue <= Minimum)
            {
                validValue = Minimum;
                DefaultValue = Minimum;
            }
            else if (DefaultValue >= Maximum)
            {
                validValue = Maximum;
                DefaultValue = Maximum;
            }
            else
            {
                validValue = DefaultValue;
            }

            return validValue;
        }

        private void TextBoxTextChangedEventHandler(object sender, TextChangedEventArgs e)
        {
            // HasText follows the raw text before validation. Clearing the text below raises
            // TextChanged again, and that second pass sets HasText back to false.
            HasText = _textBox.Text.Length != 0;

            // Only strings made entirely of char.IsNumber characters pass. A minus sign, a decimal
            // point or a space empties the box, so negative values cannot be typed.
            if (!IsTextValueProperNumber())
            {
                _textBox.Text = string.Empty;
                return;
            }

            // Writing Text raises TextChanged again, so a corrected value runs through this
            // handler once more. With Maximum 100, typing "150" sets "100", and the second pass
            // leaves "100" unchanged.
            try
            {
                var intTextValue = Convert.ToInt32(_textBox.Text);

                if (intTextValue > Maximum)
                {
                    _textBox.Text = Maximum.ToString();
                }
                else if (intTextValue < Minimum)
                {
                    _textBox.Text = Minimum.ToString();
                }
            }
            catch (OverflowException)
            {
                // Digit strings beyond int range, such as "99999999999", overflow the conversion
                // and are replaced by DefaultValue.
                _textBox.Text = DefaultValue.ToString();
            }
            catch (FormatException)
            {
                // char.IsNumber also accepts numeric characters that Convert.ToInt32 cannot parse;
                // those land here.
                _textBox.Text = DefaultValue.ToString();
            }
        }

        private bool IsTextValueProperNumber()
        {
            return !string.IsNullOrEmpty(_textBox.Text) && _textBox.Text.All(c => char.IsNumber(c));
        }

        /// <summary>
        /// Adds one when the value is inside [Minimum, Maximum) and otherwise snaps it to the
        /// nearest bound.
        /// </summary>
        private void IncrementButtonPressedEventHandler(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_textBox.Text))
            {
                try
                {
                    var intTextValue = Convert.ToInt32(_textBox.Text);

                    // With Minimum 0 and Maximum 10: "4" becomes "5", "10" stays "10", and a value
                    // below 0 becomes "0".
                    if (intTextValue < Maximum && intTextValue >= Minimum)
                    {
                        _textBox.Text = Convert.ToString(intTextValue + 1);
                    }
                    else if (intTextValue >= Maximum)
                    {
                        _textBox.Text = Maximum.ToString();
                    }
                    else if (intTextValue < Minimum)
                    {
                        _textBox.Text = Minimum.ToString();
                    }
                }
                catch (OverflowException)
                {
                    _textBox.Text = DefaultValue.ToString();
                }
                catch (FormatException)
                {
                    _textBox.Text = DefaultValue.ToString();
                }
            }
            else
            {
                // Empty text stays empty; pressing the button does not restore a value.
                _textBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Mirror of the increment handler: subtracts one inside (Minimum, Maximum] and otherwise
        /// snaps to a bound.
        /// </summary>
        private void DecrementButtonPressedEventHandler(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_textBox.Text))
            {
                try
                {
                    var intTextValue = Convert.ToInt32(_textBox.Text);

                    // With Minimum 0 and Maximum 10: "1" becomes "0", "0" stays "0", and "12"
                    // becomes "10".
                    if (intTextValue > Minimum && intTextValue <= Maximum)
                    {
                        _textBox.Text = Convert.ToString(intTextValue - 1);
                    }
                    else if (intTextValue > Maximum)
                    {
                        _textBox.Text = Maximum.ToString();
                    }
                    else if (intTextValue <= Minimum)
                    {
                        _textBox.Text = Minimum.ToString();
                    }
                }
                catch (OverflowException)
                {
                    _textBox.Text = DefaultValue.ToString();
                }
                catch (FormatException)
                {
                    _textBox.Text = DefaultValue.ToString();
                }
            }
            else
            {
                _textBox.Text = string.Empty;
            }
        }
    }
}
