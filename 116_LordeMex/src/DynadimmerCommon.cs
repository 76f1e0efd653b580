/*
 * Two interfaces describe a schedule editor: events, on/off and show flags, a scene limit, a
 * midnight line value, status-and-message pairs using BorderStatus, and a DataTable schedule. The
 * dual-channel interface repeats every member of the single one and adds a second schedule with
 * its own events, status and message. The midnight limits and the country map can only be set
 * through methods.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace LordeMex {
  public interface IDynadimmerCommon {
    event EventHandler AddSceneEvent;
    event EventHandler NewScheduleEvent;
    event EventHandler ValuesChanged;
    event EventHandler FeatureEnabledChanged;
    /// <summary>
    /// Unlike the other events this one is typed EventHandler&lt;EventArgs&gt;, so handlers must
    /// match that generic delegate.
    /// </summary>
    event EventHandler<EventArgs> MidnightLineChanged;
    event EventHandler TimeBasedChanged;
    event EventHandler OverrideChanged;

    bool EnablingAllowed { get; set; }
    bool ConfiguringAllowed { get; set; }
    bool FeatureEnabled { get; set; }
    bool OverrideEnabled { get; set; }
    bool ShowDynadimOverride { get; set; }
    bool ShowEnabled { get; set; }
    bool ShowFadeTime { get; set; }
    bool ShowTimeBased { get; set; }
    bool IsTimeBased { get; set; }
    bool OverrideHandledByInterfaceSelection { get; set; }
    int MaxNumberOfScenes { get; set; }
    int MidnightLine { get; set; }

    string DynadimmerScheduleStatusMessage { get; set; }
    string MidnightLineStatusMessage { get; set; }
    BorderStatus DynadimmerScheduleStatus { get; set; }
    BorderStatus MidnightLineStatus { get; set; }

    DataTable DynadimmerSchedule { get; set; }

    /// <summary>
    /// These methods have no matching getters in the interface, so an implementation must store the
    /// values itself.
    /// </summary>
    void SetMidnightLineMin(int value);
    void SetMidnightLineMax(int value);
    void SetMidnightCountries(Dictionary<string, int> value);
  }

  /// <summary>
  /// It does not inherit IDynadimmerCommon, so a dual-channel object fits where IDynadimmerCommon
  /// is expected only if it implements both.
  /// </summary>
  public interface IDynadimmerDualChannelCommon {
    event EventHandler AddSceneEvent;
    /// <summary>
    /// Each member ending in Two mirrors the first channel's member of the same name for the second
    /// schedule.
    /// </summary>
    event EventHandler AddSceneTwoEvent;
    event EventHandler NewScheduleEvent;
    event EventHandler NewScheduleTwoEvent;
    event EventHandler ValuesChanged;
    event EventHandler ValuesChangedScheduleTwo;
    event EventHandler FeatureEnabledChanged;
    event EventHandler<EventArgs> MidnightLineChanged;
    event EventHandler TimeBasedChanged;
    event EventHandler OverrideChanged;

    bool EnablingAllowed { get; set; }
    bool ConfiguringAllowed { get; set; }
    bool FeatureEnabled { get; set; }
    bool OverrideEnabled { get; set; }
    bool ShowDynadimOverride { get; set; }
    bool ShowEnabled { get; set; }
    bool ShowFadeTime { get; set; }
    bool ShowTimeBased { get; set; }
    bool IsTimeBased { get; set; }
    bool OverrideHandledByInterfaceSelection { get; set; }
    int MaxNumberOfScenes { get; set; }
    int MidnightLine { get; set; }

    string DynadimmerScheduleStatusMessage { get; set; }
    string DynadimmerScheduleStatusMessageTwo { get; set; }
    string MidnightLineStatusMessage { get; set; }
    BorderStatus DynadimmerScheduleStatus { get; set; }
    BorderStatus DynadimmerScheduleStatusTwo { get; set; }
    BorderStatus MidnightLineStatus { get; set; }

    DataTable DynadimmerSchedule { get; set; }
    DataTable DynadimmerScheduleTwo { get; set; }

    void SetMidnightLineMin(int value);
    void SetMidnightLineMax(int value);
    void SetMidnightCountries(Dictionary<string, int> value);
  }
}
