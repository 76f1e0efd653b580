/*
 * Lets the user pick one integer universe from a combo box. The constructor binds each number to
 * its invariant-culture text, and Continue stores the selected key in Universe, which stays null
 * on Cancel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace MultiOne.Forms
{
    public partial class DiscoveryUniverseForm : Form
    {
        public DiscoveryUniverseForm(IEnumerable<int> universes)
        {
            InitializeComponent();
            // ToDictionary throws on a duplicate universe number.
            var dataSource = universes.ToDictionary(universe => universe, universe => universe.ToString(CultureInfo.InvariantCulture));
            InitializeComboBox(cboUniverse, dataSource);
        }

        internal int? Universe
        {
            get;
            private set;
        }

        protected void InitializeComboBox(ComboBox comboBox, Dictionary<int, string> dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            if (dataSource.Count == 0)
            {
                throw new ArgumentOutOfRangeException("dataSource", "Data source can't be empty");
            }

            // DataSource needs a list; Key is the bound value and Value the shown text.
            var source = dataSource.ToList();
            comboBox.DataSource = source;
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            // The cast works because SelectedValue holds the int key of the chosen pair.
            Universe = (int) cboUniverse.SelectedValue;
        }
    }
}
