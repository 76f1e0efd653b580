/*
 * Exposes a two-channel configuration control's scene numbers, group check boxes, group border
 * status and group status messages as typed properties. Most values come in pairs, the second
 * named with a _2 or 2 suffix and driving the second channel's controls. Getters read the live
 * control, so they see operator edits. Setters compare against a private cached field, store the
 * new value there first and then pass the control assignment to Threading.ExecuteAction together
 * with this control. Every public member except InitializeSceneDefaults and the combo box setup
 * methods starts with CheckDisposedStatus. The helpers at the end walk the control tree, bind
 * dictionaries to combo boxes and release the per-channel decorators before the base control is
 * disposed.
 */
using System;
using System.Windows.Forms;
using Utility;
using System.Collections.Generic;
using System.Linq;

namespace LordeMex.Features
{
    public partial class ZentevikDali102DCControl : UserControl
    {
        #region Scene Properties

        /// <summary>
        /// Second-channel scene value, backed by nudScene2_2 and the cached _scene2_2. It is one of
        /// only two setters in this file, with Group0, that also compare the live control and not
        /// just the cache.
        /// </summary>
        public byte Scene2_2
        {
            get
            {
                CheckDisposedStatus();
                // The explicit decimal-to-byte conversion drops any fraction and throws
                // OverflowException outside 0 to 255. For example, a box holding 12 returns 12,
                // but a box holding 300 after InitializeSceneDefaults(300, 0) makes this getter
                // throw.
                return (byte)nudScene2_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                // The compare checks both the cached field and the control. If the operator edits
                // the box, this field keeps the old number, so the box value is checked too and
                // setting that old number again still reaches the box.
                if (_scene2_2 != value || nudScene2_2.Value != value)
                {
                    // The cache is written on the calling thread before the assignment is handed
                    // to Threading.ExecuteAction, so the next comparison sees the new value
                    // whatever ExecuteAction then does with the action.
                    _scene2_2 = value;
                    // The byte widens to decimal on assignment. Nothing here checks it against the
                    // box's Minimum and Maximum, which InitializeSceneDefaults sets.
                    Threading.ExecuteAction(
                        () =>
                            nudScene2_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// First-channel scene 3. This setter compares only _scene3, not the box. So once the
        /// operator changes the box, setting the last value set through this property again leaves
        /// the box as the operator left it.
        /// </summary>
        public byte Scene3
        {
            get
            {
                CheckDisposedStatus();
                // Returns what the box shows now, not _scene3, so after an operator edit the
                // getter and the cache differ until the setter runs with a different value.
                return (byte)nudScene3.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene3 != value)
                {
                    _scene3 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene3.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Second-channel twin of Scene3, backed by nudScene3_2 and its own cache _scene3_2, with
        /// the same cache-only comparison.
        /// </summary>
        public byte Scene3_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene3_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene3_2 != value)
                {
                    _scene3_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene3_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Each set call captures its own value in the lambda. If two sets are handed over before
        /// either action runs, each action still writes the number it was given.
        /// </summary>
        public byte Scene4
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene4.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene4 != value)
                {
                    _scene4 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene4.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Scene 4 of the second channel. Its cache _scene4_2 is separate from _scene4, so a set on
        /// one channel never skips or changes the other.
        /// </summary>
        public byte Scene4_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene4_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene4_2 != value)
                {
                    _scene4_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene4_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Reading after disposal throws ObjectDisposedException instead of returning the last
        /// value, because CheckDisposedStatus runs before nudScene5 is touched.
        /// </summary>
        public byte Scene5
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene5.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene5 != value)
                {
                    _scene5 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene5.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Second-channel scene 5 on nudScene5_2, following the same guard, compare, store and
        /// hand-off order as Scene5.
        /// </summary>
        public byte Scene5_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene5_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene5_2 != value)
                {
                    _scene5_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene5_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// A set that throws in CheckDisposedStatus leaves _scene6 unchanged, since the guard runs
        /// before the comparison and the store.
        /// </summary>
        public byte Scene6
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene6.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene6 != value)
                {
                    _scene6 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene6.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Second-channel scene 6 on nudScene6_2, with its own cache _scene6_2.
        /// </summary>
        public byte Scene6_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene6_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene6_2 != value)
                {
                    _scene6_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene6_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// The parameter is a byte, so it can never exceed 255. Whether the box accepts it depends
        /// on the range InitializeSceneDefaults gave that box.
        /// </summary>
        public byte Scene7
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene7.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene7 != value)
                {
                    _scene7 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene7.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Second-channel scene 7 on nudScene7_2. As with every _2 scene property, its range comes
        /// from the same InitializeSceneDefaults call as the first channel's.
        /// </summary>
        public byte Scene7_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene7_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene7_2 != value)
                {
                    _scene7_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene7_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// First-channel scene 8. Setting 8 twice in a row hands over only one assignment, because
        /// the second call finds _scene8 already equal to 8.
        /// </summary>
        public byte Scene8
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene8.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene8 != value)
                {
                    _scene8 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene8.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Second-channel scene 8 on nudScene8_2, cached in _scene8_2.
        /// </summary>
        public byte Scene8_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene8_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene8_2 != value)
                {
                    _scene8_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene8_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// First-channel scene 9. The getter's byte cast and the setter's cache-only comparison
        /// work as described for Scene2_2 and Scene3.
        /// </summary>
        public byte Scene9
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene9.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene9 != value)
                {
                    _scene9 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene9.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Second-channel scene 9 on nudScene9_2, cached in _scene9_2.
        /// </summary>
        public byte Scene9_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene9_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene9_2 != value)
                {
                    _scene9_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene9_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// First-channel scene 10 on nudScene10, cached in _scene10.
        /// </summary>
        public byte Scene10
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene10.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene10 != value)
                {
                    _scene10 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene10.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Second-channel scene 10 on nudScene10_2, cached in _scene10_2.
        /// </summary>
        public byte Scene10_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene10_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene10_2 != value)
                {
                    _scene10_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene10_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// First-channel scene 11 on nudScene11, cached in _scene11.
        /// </summary>
        public byte Scene11
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene11.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene11 != value)
                {
                    _scene11 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene11.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Second-channel scene 11 on nudScene11_2, cached in _scene11_2.
        /// </summary>
        public byte Scene11_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene11_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene11_2 != value)
                {
                    _scene11_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene11_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// First-channel scene 12 on nudScene12, cached in _scene12.
        /// </summary>
        public byte Scene12
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene12.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene12 != value)
                {
                    _scene12 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene12.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Second-channel scene 12 on nudScene12_2, cached in _scene12_2.
        /// </summary>
        public byte Scene12_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene12_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene12_2 != value)
                {
                    _scene12_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene12_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// First-channel scene 13 on nudScene13, cached in _scene13.
        /// </summary>
        public byte Scene13
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene13.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene13 != value)
                {
                    _scene13 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene13.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Second-channel scene 13 on nudScene13_2, cached in _scene13_2.
        /// </summary>
        public byte Scene13_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene13_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene13_2 != value)
                {
                    _scene13_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene13_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// First-channel scene 14 on nudScene14, cached in _scene14.
        /// </summary>
        public byte Scene14
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene14.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene14 != value)
                {
                    _scene14 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene14.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Second-channel scene 14 on nudScene14_2, cached in _scene14_2.
        /// </summary>
        public byte Scene14_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene14_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene14_2 != value)
                {
                    _scene14_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene14_2.Value = value,
                            this);
                }
            }
        }

        /// <summary>
        /// First-channel scene 15, the last scene box of the first channel in this file, on
        /// nudScene15.
        /// </summary>
        public byte Scene15
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene15.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene15 != value)
                {
                    _scene15 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene15.Value = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Second-channel scene 15, the last scene box of the second channel in this file, on
        /// nudScene15_2.
        /// </summary>
        public byte Scene15_2
        {
            get
            {
                CheckDisposedStatus();
                return (byte)nudScene15_2.Value;
            }
            set
            {
                CheckDisposedStatus();

                if (_scene15_2 != value)
                {
                    _scene15_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            nudScene15_2.Value = value,
                            this);
                }
            }
        }

        #endregion

        /// <summary>
        /// Border status of the first channel's group box. The getter reads
        /// grpGearGroups.WidgetStatus rather than _groupStatus, so a status set on the box by other
        /// code shows here. The setter still skips any value equal to _groupStatus.
        /// </summary>
        public BorderStatus GroupStatus
        {
            get
            {
                CheckDisposedStatus();
                // Returns the widget's current status, which can differ from _groupStatus if
                // something other than this setter changed it.
                return grpGearGroups.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_groupStatus != value)
                {
                    _groupStatus = value;
                    Threading.ExecuteAction(
                        () =>
                            grpGearGroups.WidgetStatus = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Second-channel border status on grpGroups2. It has its own cache _groupStatus2, so the
        /// two group boxes are set independently.
        /// </summary>
        public BorderStatus GroupStatus2
        {
            get
            {
                CheckDisposedStatus();
                return grpGroups2.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();

                if (_groupStatus2 != value)
                {
                    _groupStatus2 = value;
                    Threading.ExecuteAction(
                        () =>
                            grpGroups2.WidgetStatus = value,
                            this);
                }
            }
        }

        #region Group Status Message Properties
        
        /// <summary>
        /// Status message shown through the _decoratorGearGroups decorator. String != compares by
        /// content, so null and the empty string count as different. Setting "" after null
        /// therefore passes the empty string on.
        /// </summary>
        public string GroupStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                // The getter asks the decorator, not _groupStatusMessage, so it reports whatever
                // message the decorator currently holds.
                return _decoratorGearGroups.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_groupStatusMessage != value)
                {
                    _groupStatusMessage = value;
                    Threading.ExecuteAction(
                        () =>
                            _decoratorGearGroups.StatusMessage = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Second-channel message through _decoratorGearGroups_2, which Dispose also releases.
        /// After disposal, both getter and setter throw before reaching the decorator.
        /// </summary>
        public string GroupStatusMessage2
        {
            get
            {
                CheckDisposedStatus();
                return _decoratorGearGroups_2.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();

                if (_groupStatusMessage2 != value)
                {
                    _groupStatusMessage2 = value;
                    Threading.ExecuteAction(
                        () =>
                            _decoratorGearGroups_2.StatusMessage = value,
                            this);
                }
            }
        }

        #endregion

        #region Group Properties

        /// <summary>
        /// Group 0 check box of the first channel. Like Scene2_2, the setter also compares
        /// chkGroup0.Checked, so setting the cached value again still overrides an operator's click
        /// on the box.
        /// </summary>
        public bool Group0
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup0.Checked;
            }
            set
            {
                CheckDisposedStatus();

                // Example: _group0 and the box are both false, then the operator ticks the box;
                // Group0 = false now passes because Checked is true, and the box is cleared.
                if (_group0 != value || chkGroup0.Checked != value)
                {
                    _group0 = value;
                    // Assigning Checked raises the check box's CheckedChanged event when the state
                    // actually changes, so handlers on that box also run for sets made through
                    // this property.
                    Threading.ExecuteAction(
                        () =>
                            chkGroup0.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 0 of the second channel. Only _group0_2 is compared here, so after an operator
        /// click, setting the last value given through this property again is skipped.
        /// </summary>
        public bool Group0_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup0_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group0_2 != value)
                {
                    _group0_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup0_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 1 of the first channel. The getter returns chkGroup1.Checked, the live state,
        /// while the setter compares the cached _group1.
        /// </summary>
        public bool Group1
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup1.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group1 != value)
                {
                    _group1 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup1.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 1 of the second channel on chkGroup1_2, cached in _group1_2.
        /// </summary>
        public bool Group1_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup1_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group1_2 != value)
                {
                    _group1_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup1_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 2 of the first channel on chkGroup2. A set is skipped only when the value equals
        /// _group2, whatever the box shows.
        /// </summary>
        public bool Group2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group2 != value)
                {
                    _group2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup2.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 2 of the second channel on chkGroup2_2, cached in _group2_2.
        /// </summary>
        public bool Group2_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup2_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group2_2 != value)
                {
                    _group2_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup2_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 3 of the first channel on chkGroup3, cached in _group3.
        /// </summary>
        public bool Group3
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup3.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group3 != value)
                {
                    _group3 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup3.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 3 of the second channel on chkGroup3_2, cached in _group3_2.
        /// </summary>
        public bool Group3_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup3_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group3_2 != value)
                {
                    _group3_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup3_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 4 of the first channel on chkGroup4, cached in _group4.
        /// </summary>
        public bool Group4
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup4.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group4 != value)
                {
                    _group4 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup4.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 4 of the second channel on chkGroup4_2, cached in _group4_2.
        /// </summary>
        public bool Group4_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup4_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group4_2 != value)
                {
                    _group4_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup4_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 5 of the first channel on chkGroup5, cached in _group5.
        /// </summary>
        public bool Group5
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup5.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group5 != value)
                {
                    _group5 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup5.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 5 of the second channel on chkGroup5_2, cached in _group5_2.
        /// </summary>
        public bool Group5_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup5_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group5_2 != value)
                {
                    _group5_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup5_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 6 of the first channel on chkGroup6, cached in _group6.
        /// </summary>
        public bool Group6
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup6.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group6 != value)
                {
                    _group6 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup6.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 6 of the second channel on chkGroup6_2, cached in _group6_2.
        /// </summary>
        public bool Group6_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup6_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group6_2 != value)
                {
                    _group6_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup6_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 7 of the first channel on chkGroup7, cached in _group7.
        /// </summary>
        public bool Group7
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup7.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group7 != value)
                {
                    _group7 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup7.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 7 of the second channel on chkGroup7_2, cached in _group7_2.
        /// </summary>
        public bool Group7_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup7_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group7_2 != value)
                {
                    _group7_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup7_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 8 of the first channel on chkGroup8, cached in _group8.
        /// </summary>
        public bool Group8
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup8.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group8 != value)
                {
                    _group8 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup8.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 8 of the second channel on chkGroup8_2, cached in _group8_2.
        /// </summary>
        public bool Group8_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup8_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group8_2 != value)
                {
                    _group8_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup8_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 9 of the first channel on chkGroup9, cached in _group9.
        /// </summary>
        public bool Group9
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup9.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group9 != value)
                {
                    _group9 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup9.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 9 of the second channel on chkGroup9_2, cached in _group9_2.
        /// </summary>
        public bool Group9_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup9_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group9_2 != value)
                {
                    _group9_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup9_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 10 of the first channel on chkGroup10, cached in _group10.
        /// </summary>
        public bool Group10
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup10.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group10 != value)
                {
                    _group10 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup10.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 10 of the second channel on chkGroup10_2, cached in _group10_2.
        /// </summary>
        public bool Group10_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup10_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group10_2 != value)
                {
                    _group10_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup10_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 11 of the first channel on chkGroup11, cached in _group11.
        /// </summary>
        public bool Group11
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup11.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group11 != value)
                {
                    _group11 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup11.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 11 of the second channel on chkGroup11_2, cached in _group11_2.
        /// </summary>
        public bool Group11_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup11_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group11_2 != value)
                {
                    _group11_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup11_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 12 of the first channel on chkGroup12, cached in _group12.
        /// </summary>
        public bool Group12
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup12.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group12 != value)
                {
                    _group12 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup12.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 12 of the second channel on chkGroup12_2, cached in _group12_2.
        /// </summary>
        public bool Group12_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup12_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group12_2 != value)
                {
                    _group12_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup12_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 13 of the first channel on chkGroup13, cached in _group13.
        /// </summary>
        public bool Group13
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup13.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group13 != value)
                {
                    _group13 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup13.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 13 of the second channel on chkGroup13_2, cached in _group13_2.
        /// </summary>
        public bool Group13_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup13_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group13_2 != value)
                {
                    _group13_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup13_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 14 of the first channel on chkGroup14, cached in _group14.
        /// </summary>
        public bool Group14
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup14.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group14 != value)
                {
                    _group14 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup14.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 14 of the second channel on chkGroup14_2, cached in _group14_2.
        /// </summary>
        public bool Group14_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup14_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group14_2 != value)
                {
                    _group14_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup14_2.Checked = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Group 15 of the first channel on chkGroup15. Together with Group0 to Group14, that gives
        /// sixteen group boxes per channel in this file.
        /// </summary>
        public bool Group15
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup15.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group15 != value)
                {
                    _group15 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup15.Checked = value,
                            this);
                }
            }
        }
        /// <summary>
        /// Group 15 of the second channel on chkGroup15_2, the last of its sixteen group boxes.
        /// </summary>
        public bool Group15_2
        {
            get
            {
                CheckDisposedStatus();
                return chkGroup15_2.Checked;
            }
            set
            {
                CheckDisposedStatus();

                if (_group15_2 != value)
                {
                    _group15_2 = value;
                    Threading.ExecuteAction(
                        () =>
                            chkGroup15_2.Checked = value,
                            this);
                }
            }
        }

        #endregion

        /// <summary>
        /// Turns editing of the whole layout on or off. Unlike the other properties, its getter
        /// returns the cached _configuringAllowed rather than reading tlpMain.Enabled.
        /// </summary>
        public bool ConfiguringAllowed
        {
            get
            {
                CheckDisposedStatus();
                // The cache is returned, so right after a set it already reports the new value,
                // even before tlpMain.Enabled has been assigned.
                return _configuringAllowed;
            }
            set
            {
                CheckDisposedStatus();

                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    // Disabling a WinForms container also disables every control inside it, so
                    // false here locks every box and check box placed under tlpMain.
                    Threading.ExecuteAction(
                        () =>
                            tlpMain.Enabled = value,
                            this);
                }
            }
        }

        /// <summary>
        /// Applies one range to every ZentevikNumericUpDown under this control, at any depth, for
        /// both channels at once, except the operating mode and short address boxes, which keep
        /// their own ranges. Maximum is set before Minimum.
        /// </summary>
        public void InitializeSceneDefaults(int max, int min)
        {
            // The walk starts below this control, so boxes nested in panels or group boxes of
            // either channel are reached, but the action is never applied to this control itself.
            LoopThroughAllControls(this, c =>
            {
                // The exact type is compared, so a subclass of ZentevikNumericUpDown is skipped.
                if (c.GetType() == typeof(ZentevikNumericUpDown) && c != nudOperatingMode && c != nudOperatingMode2
                    && c != nudShortAddress && c != nudShortAddress2)
                {
                    // After the exact type match above, this cast always succeeds when reached.
                    var nud = c as ZentevikNumericUpDown;
                    if (nud != null)
                    {
                        // Values are taken as given, with no check that min is at most max. The
                        // scene getters cast Value to byte, so a max above 255 lets a box reach
                        // values those getters cannot return.
                        nud.Maximum = max;
                        nud.Minimum = min;
                    }
                }
            });
        }

        #region ComboBox Configurations

        /// <summary>
        /// Each of these eight methods hands one combo box, one per setting per channel, to
        /// InitializeComboBox. Each therefore rejects null or empty input and then selects the
        /// first entry.
        /// </summary>
        public void FadeTimeConfigurations(Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboFadeTime, configurations);
        }

        /// <summary>
        /// Second-channel fade time box. Its list is separate from cboFadeTime's, so the two
        /// channels may be given different choices.
        /// </summary>
        public void FadeTime2Configurations(Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboFadeTime2, configurations);
        }

        /// <summary>
        /// First-channel fade rate box, cboFadeRate.
        /// </summary>
        public void FadeRateConfigurations(Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboFadeRate, configurations);
        }

        /// <summary>
        /// Second-channel fade rate box, cboFadeRate2.
        /// </summary>
        public void FadeRate2Configurations(Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboFadeRate2, configurations);
        }

        /// <summary>
        /// First-channel extended fade time base box.
        /// </summary>
        public void ExtendedFadeTimeBaseConfigurations(Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboExtendedFadeTimeBase, configurations);
        }

        /// <summary>
        /// Second-channel extended fade time base box.
        /// </summary>
        public void ExtendedFadeTimeBase2Configurations(Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboExtendedFadeTimeBase2, configurations);
        }

        /// <summary>
        /// First-channel extended fade time multiplier box, cboExtendedFadeTimeMultiplier.
        /// </summary>
        public void ExtendedFadeTimeMuliplierConfigurations(Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboExtendedFadeTimeMultiplier, configurations);
        }

        /// <summary>
        /// Second-channel extended fade time multiplier box, cboExtendedFadeTimeMultiplier2.
        /// </summary>
        public void ExtendedFadeTimeMuliplier2Configurations(Dictionary<int, string> configurations)
        {
            InitializeComboBox(cboExtendedFadeTimeMultiplier2, configurations);
        }

        #endregion

        /// <summary>
        /// Sets the single _holdEvents flag. It is a flag, not a counter, so two calls to
        /// SuspentEvents are undone by one ResumeEvents.
        /// </summary>
        public void SuspentEvents()
        {
            CheckDisposedStatus();
            _holdEvents = true;
        }

        /// <summary>
        /// Clears _holdEvents at once, however many SuspentEvents calls came before. Both methods
        /// throw after disposal.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _holdEvents = false;
        }

        /// <summary>
        /// Releases the twelve first-channel decorators, then the twelve second-channel ones, then
        /// calls base.Dispose, whatever the value of disposing. An exception from any decorator's
        /// Dispose ends the sequence there, so later decorators and the base are not disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // These calls are not guarded by CheckDisposedStatus, since this method is itself the
            // path that disposes the control.
            _decoratorPowerOnLevel.Dispose();
            _decoratorSystemFailureLevel.Dispose();
            _decoratorMinLevel.Dispose();
            _decoratorMaxLevel.Dispose();
            _decoratorFadeTime.Dispose();
            _decoratorFadeRate.Dispose();
            _decoratorExtendedFadeTimeBase.Dispose();
            _decoratorExtendedFadeTimeMultiplier.Dispose();
            _decoratorOperatingMode.Dispose();
            _decoratorShortAddress.Dispose();
            _decoratorScenes.Dispose();
            _decoratorGearGroups.Dispose();

            _decoratorPowerOnLevel_2.Dispose();
            _decoratorSystemFailureLevel_2.Dispose();
            _decoratorMinLevel_2.Dispose();
            _decoratorMaxLevel_2.Dispose();
            _decoratorFadeTime_2.Dispose();
            _decoratorFadeRate_2.Dispose();
            _decoratorExtendedFadeTimeBase_2.Dispose();
            _decoratorExtendedFadeTimeMultiplier_2.Dispose();
            _decoratorOperatingMode_2.Dispose();
            _decoratorShortAddress_2.Dispose();
            _decoratorScenes_2.Dispose();
            _decoratorGearGroups_2.Dispose();

            // Runs last. Once it returns, IsDisposed is true, and every guarded property and
            // method throws ObjectDisposedException.
            base.Dispose(disposing);
        }

        #region Auxiliar Methods

        /// <summary>
        /// Depth-first and parent before children: the action runs on each child, then on that
        /// child's descendants, before moving to the next sibling. The recursion is as deep as the
        /// control tree.
        /// </summary>
        private static void LoopThroughAllControls(Control parent, Action<Control> action)
        {
            foreach (Control child in parent.Controls)
            {
                // call action on child
                action(child);

                // recursively call
                LoopThroughAllControls(child, action);
            }
        }

        private void CheckDisposedStatus()
        {
            // GetType().Name uses the runtime type, so a derived control reports its own name in
            // the exception.
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        private void InitializeComboBox(ComboBox comboBox, Dictionary<int, string> dataSource)
        {
            // A null dictionary is rejected before any combo box property changes, so the box
            // keeps its previous binding.
            if (dataSource == null)
                throw new ArgumentNullException("dataSource");

            // An empty dictionary is rejected too, because the selection step below reads element
            // 0.
            if (dataSource.Count == 0)
                throw new ArgumentOutOfRangeException("dataSource", "Data source can't be empty");

            // ToList copies the key/value pairs into a new list, so later changes to the caller's
            // dictionary do not reach the combo box.
            var input_elements = dataSource.ToList();

            // Key and Value are the property names of KeyValuePair, so the box shows the string
            // and reports the int. They are set before DataSource so the binding uses them as soon
            // as the list is attached.
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
            comboBox.DataSource = input_elements;

            // Selects the key of the first pair in the dictionary's enumeration order, which
            // Dictionary does not promise to be insertion or key order. For example, if { 3: "1
            // s", 0: "Off" } enumerates 3 first, key 3 is passed.
            SetComboBoxValue(comboBox, input_elements[0].Key);
        }

        #endregion
    }
}
