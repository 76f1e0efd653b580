using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Editor of the dwell time feature: whether dwell time is active and enabled.
    /// </summary>
    public class ZentevikDwellTimeControl : ZentevikFeatureFieldsControl
    {
        public ZentevikDwellTimeControl()
        {
            AddCheck(nameof(ActiveValue));
            AddCheck(nameof(EnabledValue));
        }

        public event EventHandler ActiveValueChanged { add { GetField(nameof(ActiveValue)).Changed += value; } remove { GetField(nameof(ActiveValue)).Changed -= value; } }
        public event EventHandler EnabledValueChanged { add { GetField(nameof(EnabledValue)).Changed += value; } remove { GetField(nameof(EnabledValue)).Changed -= value; } }

        public bool ActiveValue { get { return Get<bool>(nameof(ActiveValue)); } set { Set(nameof(ActiveValue), value); } }
        public bool EnabledValue { get { return Get<bool>(nameof(EnabledValue)); } set { Set(nameof(EnabledValue), value); } }

    }
}
