using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LordeMex
{
	/// <summary>
	/// The constructor's assignments reach the base setters, but the getters below ignore them and
	/// always return fixed values.
	/// </summary>
	public class ZentevikProgressBar : ProgressBar
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ZentevikProgressBar"/> class.
		/// </summary>
		public ZentevikProgressBar()
		{
			// Reading BackColor never returns this value; the getter returns its own fixed colour.
			BackColor = Color.FromArgb(149, 159, 255);
			this.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold,
				System.Drawing.GraphicsUnit.Point, 0);
			this.ForeColor = Color.FromArgb(32, 54, 124);
			Name = "zentevikProgressBar";
			TabStop = false;
			AutoSize = false;
		}

		/// <summary>
		/// Gets or sets the font.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Font), "Verdana")]
		[Description("Font")]
		[Category("Appearance")]
		public override System.Drawing.Font Font
		{
			get
			{
				CheckDisposedStatus();

				// Always this font, whatever was assigned.
				return ColorScheme.GeneralColors.DefaultFontLargeBold;
			}
		}

		/// <summary>
		/// Gets or sets the Color.
		/// </summary>
		[DefaultValue(typeof(Color), "0x20367C")]
		[Description("Back Color.")]
		[Category("Appearance")]
		public override Color BackColor
		{
			get
			{
				CheckDisposedStatus();

				// Always this colour, regardless of any assignment.
				return Color.FromArgb(234, 236, 255);
			}
		}

		/// <summary>
		/// Gets or sets the Color.
		/// </summary>
		[DefaultValue(typeof(Color), "0x959FFF")]
		[Description("Back Color.")]
		[Category("Appearance")]
		public override Color ForeColor
		{
			get
			{
				CheckDisposedStatus();

				return Color.FromArgb(149, 159, 255);
			}
		}

		private void CheckDisposedStatus()
		{
			if (IsDisposed)
			{
				throw new System.ObjectDisposedException(GetType().Name);
			}
		}
	}
}
