// Stand-in for the Windows UI Automation types assembly (System.Windows.Automation), which Mono
// lacks. Only the members ZentevikCheckBox (116) uses; there is no UI Automation client here.
namespace System.Windows.Automation
{
    public enum ToggleState
    {
        Off,
        On,
        Indeterminate
    }

    /// <summary>An automation identifier: a pattern, a property or a control type, known by its id.</summary>
    public class AutomationIdentifier
    {
        internal AutomationIdentifier(int id)
        {
            Id = id;
        }

        public int Id { get; }
    }

    public class AutomationPattern : AutomationIdentifier
    {
        internal AutomationPattern(int id) : base(id) { }
    }

    public class AutomationProperty : AutomationIdentifier
    {
        internal AutomationProperty(int id) : base(id) { }
    }

    public class ControlType : AutomationIdentifier
    {
        internal ControlType(int id) : base(id) { }

        public static readonly ControlType CheckBox = new ControlType(50002);
    }

    public static class TogglePatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10015);
    }

    public static class AutomationElementIdentifiers
    {
        public static readonly AutomationProperty BoundingRectangleProperty = new AutomationProperty(30001);
        public static readonly AutomationProperty ControlTypeProperty = new AutomationProperty(30003);
        public static readonly AutomationProperty NameProperty = new AutomationProperty(30005);
        public static readonly AutomationProperty IsEnabledProperty = new AutomationProperty(30010);
        public static readonly AutomationProperty ClassNameProperty = new AutomationProperty(30012);
        public static readonly AutomationProperty ClickablePointProperty = new AutomationProperty(30014);
        public static readonly AutomationProperty IsTogglePatternAvailableProperty = new AutomationProperty(30041);
    }
}
