/*
 * Exposes CCT, warm-percentage and cold-percentage values for channels numbered 01 to 22 as typed
 * properties, each tied to a NumericUpDown on the control and to a private cached field. Every
 * getter calls CheckDisposedStatus and then reads straight from its NumericUpDown, casting the
 * decimal Value to int or byte. Every setter calls CheckDisposedStatus and compares the incoming
 * value with its cached field. Only when they differ does it store the value in the field and hand
 * the assignment of the NumericUpDown's Value to Utility.Threading.ExecuteAction together with
 * this control. The cached field therefore serves only for change detection on writes, while reads
 * always reflect what the NumericUpDown currently holds.
 */
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// 多通道CCT控制组件
    /// </summary>
    public partial class ZentevikCctMultiChannelControl : UserControl
    {
        #region 属性

        #region 通道1属性

        /// <summary>
        /// Warm percentage for channel 01, read back as a byte from nudWarmValue01.
        /// </summary>
        public byte WarmPercentageNumeric01
        {
            // The decimal-to-byte cast drops any fraction toward zero, so a control holding 42.9
            // reads as 42. A Value below 0 or above 255 makes the cast throw OverflowException
            // rather than wrap. The getter never looks at _numericUpDownWarmPercentageValue01.
            get { CheckDisposedStatus(); return (byte)nudWarmValue01.Value; }
            set
            {
                // The disposal check runs before the comparison and before anything is scheduled,
                // exactly as it does for reads.
                CheckDisposedStatus();
                // Change detection is against the cached field, not the control. If the field
                // holds 55 and 55 is assigned again, nothing is scheduled, even when
                // nudWarmValue01 currently shows another number because it was changed through a
                // path that left the field alone.
                if (_numericUpDownWarmPercentageValue01 != value)
                {
                    // The field is written before the UI assignment is handed off. From this point
                    // on, a later call with the same value is skipped whether or not the scheduled
                    // assignment has already run.
                    _numericUpDownWarmPercentageValue01 = value;

                    // The control update is passed to Utility.Threading.ExecuteAction with this
                    // control as an argument, instead of assigning nudWarmValue01 directly on the
                    // calling thread.
                    Utility.Threading.ExecuteAction(() =>
                    {
                        // The lambda captures this call's own value parameter, and the byte widens
                        // implicitly to decimal. Callers must stay within the control's
                        // Minimum..Maximum, because NumericUpDown throws
                        // ArgumentOutOfRangeException for a Value outside that range.
                        nudWarmValue01.Value = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Cold percentage for channel 01. It uses the same read/write pattern as the warm property
        /// but is bound to nudColdValue01 and _numericUpDownColdPercentageValue01.
        /// </summary>
        public byte ColdPercentageNumeric01
        {
            // A cold value of 100 reads back as (byte)100m = 100. The cast is the only conversion,
            // so no scaling or clamping happens between control and caller.
            get { CheckDisposedStatus(); return (byte)nudColdValue01.Value; }
            set
            {
                CheckDisposedStatus();
                // Warm and cold keep separate cached fields. Setting cold to 30 after warm was set
                // to 30 still counts as a change for this property.
                if (_numericUpDownColdPercentageValue01 != value)
                {
                    _numericUpDownColdPercentageValue01 = value;

                    // No check relates the two percentages of a channel. For example, warm 70 and
                    // cold 70 are both accepted and scheduled as written, each through its own
                    // action.
                    Utility.Threading.ExecuteAction(() =>
                    {
                        nudColdValue01.Value = value;
                    }, this);
                }
            }
        }
        #endregion

        #region 通道2属性

        /// <summary>
        /// CCT value for channel 02 as an int. It follows the same cache-then-schedule pattern as
        /// the percentage properties, with int in place of byte.
        /// </summary>
        public int CctValueNumeric02
        {
            // The cast to int truncates toward zero, so a control showing 4500.6 reads as 4500. A
            // Value beyond the int range would make the cast throw OverflowException.
            get { CheckDisposedStatus(); return (int)nudCctCurveValue02.Value; }
            set
            {
                CheckDisposedStatus();
                // Assigning 6500 twice in a row schedules only the first update. The second call
                // finds _numericUpDownCctCurveValue02 already equal and ends after the disposal
                // check.
                if (_numericUpDownCctCurveValue02 != value)
                {
                    _numericUpDownCctCurveValue02 = value;

                    Utility.Threading.ExecuteAction(() =>
                    {
                        // The int converts implicitly to decimal, so 6500 becomes 6500m. As with
                        // the percentages, it must fall inside nudCctCurveValue02's
                        // Minimum..Maximum, or NumericUpDown throws ArgumentOutOfRangeException.
                        nudCctCurveValue02.Value = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Channel 02 warm percentage. It mirrors channel 01 but is bound to nudWarmValue02 and its
        /// own cached field, so channels never share change detection.
        /// </summary>
        public byte WarmPercentageNumeric02
        {
            get { CheckDisposedStatus(); return (byte)nudWarmValue02.Value; }
            set
            {
                CheckDisposedStatus();
                if (_numericUpDownWarmPercentageValue02 != value)
                {
                    _numericUpDownWarmPercentageValue02 = value;

                    Utility.Threading.ExecuteAction(() =>
                    {
                        nudWarmValue02.Value = value;
                    }, this);
                }
            }
        }

        /// <summary>
        /// Channel 02 cold percentage. A write of 0 is handled like any other value: it is
        /// scheduled only when the cached field does not already hold 0.
        /// </summary>
        public byte ColdPercentageNumeric02
        {
            get { CheckDisposedStatus(); return (byte)nudColdValue02.Value; }
            set
            {
                CheckDisposedStatus();
                if (_numericUpDownColdPercentageValue02 != value)
                {
                    _numericUpDownColdPercentageValue02 = value;

                    Utility.Threading.ExecuteAction(() =>
                    {
                        nudColdValue02.Value = value;
                    }, this);
                }
            }
        }
        #endregion

        #region 其他通道的属性（使用相同的命名模式）

        /// <summary>
        /// From here each property sits on a single line but keeps the same sequence: disposal
        /// check, comparison with that channel's cached field, field update, then the scheduled
        /// NumericUpDown assignment. Channel 03 binds nudCctCurveValue03, nudWarmValue03 and
        /// nudColdValue03.
        /// </summary>
        public int CctValueNumeric03 { get { CheckDisposedStatus(); return (int)nudCctCurveValue03.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue03 != value) { _numericUpDownCctCurveValue03 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue03.Value = value; }, this); } } }
        public byte WarmPercentageNumeric03 { get { CheckDisposedStatus(); return (byte)nudWarmValue03.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue03 != value) { _numericUpDownWarmPercentageValue03 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue03.Value = value; }, this); } } }
        public byte ColdPercentageNumeric03 { get { CheckDisposedStatus(); return (byte)nudColdValue03.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue03 != value) { _numericUpDownColdPercentageValue03 = value; Utility.Threading.ExecuteAction(() => { nudColdValue03.Value = value; }, this); } } }

        /// <summary>
        /// Channel 04: setting CctValueNumeric04 = 3000 while its cached field holds 2700 stores
        /// 3000 and schedules nudCctCurveValue04.Value = 3000m. Reading the property returns 3000
        /// only once that scheduled assignment has taken effect, since the getter reads the
        /// control.
        /// </summary>
        public int CctValueNumeric04 { get { CheckDisposedStatus(); return (int)nudCctCurveValue04.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue04 != value) { _numericUpDownCctCurveValue04 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue04.Value = value; }, this); } } }
        public byte WarmPercentageNumeric04 { get { CheckDisposedStatus(); return (byte)nudWarmValue04.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue04 != value) { _numericUpDownWarmPercentageValue04 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue04.Value = value; }, this); } } }
        public byte ColdPercentageNumeric04 { get { CheckDisposedStatus(); return (byte)nudColdValue04.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue04 != value) { _numericUpDownColdPercentageValue04 = value; Utility.Threading.ExecuteAction(() => { nudColdValue04.Value = value; }, this); } } }

        /// <summary>
        /// Channel 05. When several properties are written in sequence, each changed one triggers
        /// its own ExecuteAction call. An unchanged one costs only the disposal check and a
        /// comparison.
        /// </summary>
        public int CctValueNumeric05 { get { CheckDisposedStatus(); return (int)nudCctCurveValue05.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue05 != value) { _numericUpDownCctCurveValue05 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue05.Value = value; }, this); } } }
        public byte WarmPercentageNumeric05 { get { CheckDisposedStatus(); return (byte)nudWarmValue05.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue05 != value) { _numericUpDownWarmPercentageValue05 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue05.Value = value; }, this); } } }
        public byte ColdPercentageNumeric05 { get { CheckDisposedStatus(); return (byte)nudColdValue05.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue05 != value) { _numericUpDownColdPercentageValue05 = value; Utility.Threading.ExecuteAction(() => { nudColdValue05.Value = value; }, this); } } }

        /// <summary>
        /// Channel 06. The byte type of the warm and cold properties limits callers to 0..255 at
        /// compile time. Any tighter percentage range comes only from the NumericUpDown limits.
        /// </summary>
        public int CctValueNumeric06 { get { CheckDisposedStatus(); return (int)nudCctCurveValue06.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue06 != value) { _numericUpDownCctCurveValue06 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue06.Value = value; }, this); } } }
        public byte WarmPercentageNumeric06 { get { CheckDisposedStatus(); return (byte)nudWarmValue06.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue06 != value) { _numericUpDownWarmPercentageValue06 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue06.Value = value; }, this); } } }
        public byte ColdPercentageNumeric06 { get { CheckDisposedStatus(); return (byte)nudColdValue06.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue06 != value) { _numericUpDownColdPercentageValue06 = value; Utility.Threading.ExecuteAction(() => { nudColdValue06.Value = value; }, this); } } }

        /// <summary>
        /// Channel 07. Each lambda captures its own value, so writing 20 and then 25 to
        /// WarmPercentageNumeric07 schedules two assignments carrying 20 and 25, not two carrying
        /// the latest value.
        /// </summary>
        public int CctValueNumeric07 { get { CheckDisposedStatus(); return (int)nudCctCurveValue07.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue07 != value) { _numericUpDownCctCurveValue07 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue07.Value = value; }, this); } } }
        public byte WarmPercentageNumeric07 { get { CheckDisposedStatus(); return (byte)nudWarmValue07.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue07 != value) { _numericUpDownWarmPercentageValue07 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue07.Value = value; }, this); } } }
        public byte ColdPercentageNumeric07 { get { CheckDisposedStatus(); return (byte)nudColdValue07.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue07 != value) { _numericUpDownColdPercentageValue07 = value; Utility.Threading.ExecuteAction(() => { nudColdValue07.Value = value; }, this); } } }

        /// <summary>
        /// Channel 08. Reading before any write returns whatever the three controls were
        /// initialised with, independent of the cached fields' starting values.
        /// </summary>
        public int CctValueNumeric08 { get { CheckDisposedStatus(); return (int)nudCctCurveValue08.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue08 != value) { _numericUpDownCctCurveValue08 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue08.Value = value; }, this); } } }
        public byte WarmPercentageNumeric08 { get { CheckDisposedStatus(); return (byte)nudWarmValue08.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue08 != value) { _numericUpDownWarmPercentageValue08 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue08.Value = value; }, this); } } }
        public byte ColdPercentageNumeric08 { get { CheckDisposedStatus(); return (byte)nudColdValue08.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue08 != value) { _numericUpDownColdPercentageValue08 = value; Utility.Threading.ExecuteAction(() => { nudColdValue08.Value = value; }, this); } } }

        /// <summary>
        /// Channel 09. Suppose the cached field still holds 40 from an earlier write and
        /// nudColdValue09 now shows 60. ColdPercentageNumeric09 then returns 60, yet assigning 40
        /// is skipped and the control keeps 60.
        /// </summary>
        public int CctValueNumeric09 { get { CheckDisposedStatus(); return (int)nudCctCurveValue09.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue09 != value) { _numericUpDownCctCurveValue09 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue09.Value = value; }, this); } } }
        public byte WarmPercentageNumeric09 { get { CheckDisposedStatus(); return (byte)nudWarmValue09.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue09 != value) { _numericUpDownWarmPercentageValue09 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue09.Value = value; }, this); } } }
        public byte ColdPercentageNumeric09 { get { CheckDisposedStatus(); return (byte)nudColdValue09.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue09 != value) { _numericUpDownColdPercentageValue09 = value; Utility.Threading.ExecuteAction(() => { nudColdValue09.Value = value; }, this); } } }

        /// <summary>
        /// Channel 10. Each control name appears twice on a line, once in the getter and once in
        /// the lambda, so renaming a control means changing both places.
        /// </summary>
        public int CctValueNumeric10 { get { CheckDisposedStatus(); return (int)nudCctCurveValue10.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue10 != value) { _numericUpDownCctCurveValue10 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue10.Value = value; }, this); } } }
        public byte WarmPercentageNumeric10 { get { CheckDisposedStatus(); return (byte)nudWarmValue10.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue10 != value) { _numericUpDownWarmPercentageValue10 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue10.Value = value; }, this); } } }
        public byte ColdPercentageNumeric10 { get { CheckDisposedStatus(); return (byte)nudColdValue10.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue10 != value) { _numericUpDownColdPercentageValue10 = value; Utility.Threading.ExecuteAction(() => { nudColdValue10.Value = value; }, this); } } }

        /// <summary>
        /// Channel 11. A fractional control value such as 2.5 reads back through the byte cast as
        /// 2. Round-tripping a fractional setting through these properties therefore loses the
        /// fraction.
        /// </summary>
        public int CctValueNumeric11 { get { CheckDisposedStatus(); return (int)nudCctCurveValue11.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue11 != value) { _numericUpDownCctCurveValue11 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue11.Value = value; }, this); } } }
        public byte WarmPercentageNumeric11 { get { CheckDisposedStatus(); return (byte)nudWarmValue11.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue11 != value) { _numericUpDownWarmPercentageValue11 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue11.Value = value; }, this); } } }
        public byte ColdPercentageNumeric11 { get { CheckDisposedStatus(); return (byte)nudColdValue11.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue11 != value) { _numericUpDownColdPercentageValue11 = value; Utility.Threading.ExecuteAction(() => { nudColdValue11.Value = value; }, this); } } }

        /// <summary>
        /// Channel 12. Disposal is checked on the calling thread at the start of every get and set,
        /// before any control access is attempted or scheduled.
        /// </summary>
        public int CctValueNumeric12 { get { CheckDisposedStatus(); return (int)nudCctCurveValue12.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue12 != value) { _numericUpDownCctCurveValue12 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue12.Value = value; }, this); } } }
        public byte WarmPercentageNumeric12 { get { CheckDisposedStatus(); return (byte)nudWarmValue12.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue12 != value) { _numericUpDownWarmPercentageValue12 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue12.Value = value; }, this); } } }
        public byte ColdPercentageNumeric12 { get { CheckDisposedStatus(); return (byte)nudColdValue12.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue12 != value) { _numericUpDownColdPercentageValue12 = value; Utility.Threading.ExecuteAction(() => { nudColdValue12.Value = value; }, this); } } }

        /// <summary>
        /// Channel 13: writing CCT 5000, warm 60 and cold 40 in that order makes three separate
        /// ExecuteAction calls in that same order, one per property.
        /// </summary>
        public int CctValueNumeric13 { get { CheckDisposedStatus(); return (int)nudCctCurveValue13.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue13 != value) { _numericUpDownCctCurveValue13 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue13.Value = value; }, this); } } }
        public byte WarmPercentageNumeric13 { get { CheckDisposedStatus(); return (byte)nudWarmValue13.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue13 != value) { _numericUpDownWarmPercentageValue13 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue13.Value = value; }, this); } } }
        public byte ColdPercentageNumeric13 { get { CheckDisposedStatus(); return (byte)nudColdValue13.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue13 != value) { _numericUpDownColdPercentageValue13 = value; Utility.Threading.ExecuteAction(() => { nudColdValue13.Value = value; }, this); } } }

        /// <summary>
        /// Channel 14. The int CCT setter accepts negative numbers at compile time. They reach
        /// nudCctCurveValue14 unchanged and are limited only by its Minimum.
        /// </summary>
        public int CctValueNumeric14 { get { CheckDisposedStatus(); return (int)nudCctCurveValue14.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue14 != value) { _numericUpDownCctCurveValue14 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue14.Value = value; }, this); } } }
        public byte WarmPercentageNumeric14 { get { CheckDisposedStatus(); return (byte)nudWarmValue14.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue14 != value) { _numericUpDownWarmPercentageValue14 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue14.Value = value; }, this); } } }
        public byte ColdPercentageNumeric14 { get { CheckDisposedStatus(); return (byte)nudColdValue14.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue14 != value) { _numericUpDownColdPercentageValue14 = value; Utility.Threading.ExecuteAction(() => { nudColdValue14.Value = value; }, this); } } }

        /// <summary>
        /// Channel 15. No return value or event reports whether a write was skipped or scheduled.
        /// The setter's only effects are the cached field and the assignment handed to
        /// ExecuteAction.
        /// </summary>
        public int CctValueNumeric15 { get { CheckDisposedStatus(); return (int)nudCctCurveValue15.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue15 != value) { _numericUpDownCctCurveValue15 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue15.Value = value; }, this); } } }
        public byte WarmPercentageNumeric15 { get { CheckDisposedStatus(); return (byte)nudWarmValue15.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue15 != value) { _numericUpDownWarmPercentageValue15 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue15.Value = value; }, this); } } }
        public byte ColdPercentageNumeric15 { get { CheckDisposedStatus(); return (byte)nudColdValue15.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue15 != value) { _numericUpDownColdPercentageValue15 = value; Utility.Threading.ExecuteAction(() => { nudColdValue15.Value = value; }, this); } } }

        /// <summary>
        /// Channel 16: ColdPercentageNumeric16 = 255 becomes 255m on the control, the largest value
        /// a byte setter can deliver.
        /// </summary>
        public int CctValueNumeric16 { get { CheckDisposedStatus(); return (int)nudCctCurveValue16.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue16 != value) { _numericUpDownCctCurveValue16 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue16.Value = value; }, this); } } }
        public byte WarmPercentageNumeric16 { get { CheckDisposedStatus(); return (byte)nudWarmValue16.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue16 != value) { _numericUpDownWarmPercentageValue16 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue16.Value = value; }, this); } } }
        public byte ColdPercentageNumeric16 { get { CheckDisposedStatus(); return (byte)nudColdValue16.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue16 != value) { _numericUpDownColdPercentageValue16 = value; Utility.Threading.ExecuteAction(() => { nudColdValue16.Value = value; }, this); } } }

        /// <summary>
        /// Channel 17. The comparison happens before scheduling, so a write equal to the cached
        /// field never calls ExecuteAction at all.
        /// </summary>
        public int CctValueNumeric17 { get { CheckDisposedStatus(); return (int)nudCctCurveValue17.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue17 != value) { _numericUpDownCctCurveValue17 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue17.Value = value; }, this); } } }
        public byte WarmPercentageNumeric17 { get { CheckDisposedStatus(); return (byte)nudWarmValue17.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue17 != value) { _numericUpDownWarmPercentageValue17 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue17.Value = value; }, this); } } }
        public byte ColdPercentageNumeric17 { get { CheckDisposedStatus(); return (byte)nudColdValue17.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue17 != value) { _numericUpDownColdPercentageValue17 = value; Utility.Threading.ExecuteAction(() => { nudColdValue17.Value = value; }, this); } } }

        /// <summary>
        /// Channel 18: with nudWarmValue18 showing 45 and its cached field at 30, reading gives 45.
        /// Writing 30 is skipped and writing 45 is scheduled, because only the write side looks at
        /// the field.
        /// </summary>
        public int CctValueNumeric18 { get { CheckDisposedStatus(); return (int)nudCctCurveValue18.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue18 != value) { _numericUpDownCctCurveValue18 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue18.Value = value; }, this); } } }
        public byte WarmPercentageNumeric18 { get { CheckDisposedStatus(); return (byte)nudWarmValue18.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue18 != value) { _numericUpDownWarmPercentageValue18 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue18.Value = value; }, this); } } }
        public byte ColdPercentageNumeric18 { get { CheckDisposedStatus(); return (byte)nudColdValue18.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue18 != value) { _numericUpDownColdPercentageValue18 = value; Utility.Threading.ExecuteAction(() => { nudColdValue18.Value = value; }, this); } } }

        /// <summary>
        /// Channel 19. The getter and setter of one property reference different state: the getter
        /// reads nudCctCurveValue19, nudWarmValue19 or nudColdValue19, and the setter first
        /// consults the matching cached field.
        /// </summary>
        public int CctValueNumeric19 { get { CheckDisposedStatus(); return (int)nudCctCurveValue19.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue19 != value) { _numericUpDownCctCurveValue19 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue19.Value = value; }, this); } } }
        public byte WarmPercentageNumeric19 { get { CheckDisposedStatus(); return (byte)nudWarmValue19.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue19 != value) { _numericUpDownWarmPercentageValue19 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue19.Value = value; }, this); } } }
        public byte ColdPercentageNumeric19 { get { CheckDisposedStatus(); return (byte)nudColdValue19.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue19 != value) { _numericUpDownColdPercentageValue19 = value; Utility.Threading.ExecuteAction(() => { nudColdValue19.Value = value; }, this); } } }

        /// <summary>
        /// Channel 20: a CCT of 2700 converts to 2700m on write and back to 2700 on read, so whole
        /// numbers round-trip unchanged.
        /// </summary>
        public int CctValueNumeric20 { get { CheckDisposedStatus(); return (int)nudCctCurveValue20.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue20 != value) { _numericUpDownCctCurveValue20 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue20.Value = value; }, this); } } }
        public byte WarmPercentageNumeric20 { get { CheckDisposedStatus(); return (byte)nudWarmValue20.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue20 != value) { _numericUpDownWarmPercentageValue20 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue20.Value = value; }, this); } } }
        public byte ColdPercentageNumeric20 { get { CheckDisposedStatus(); return (byte)nudColdValue20.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue20 != value) { _numericUpDownColdPercentageValue20 = value; Utility.Threading.ExecuteAction(() => { nudColdValue20.Value = value; }, this); } } }

        /// <summary>
        /// Channel 21 has CCT, warm and cold properties. Its percentage setters map 0 and 255 to 0m
        /// and 255m, the full byte range they can receive.
        /// </summary>
        public int CctValueNumeric21 { get { CheckDisposedStatus(); return (int)nudCctCurveValue21.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue21 != value) { _numericUpDownCctCurveValue21 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue21.Value = value; }, this); } } }
        public byte WarmPercentageNumeric21 { get { CheckDisposedStatus(); return (byte)nudWarmValue21.Value; } set { CheckDisposedStatus(); if (_numericUpDownWarmPercentageValue21 != value) { _numericUpDownWarmPercentageValue21 = value; Utility.Threading.ExecuteAction(() => { nudWarmValue21.Value = value; }, this); } } }
        public byte ColdPercentageNumeric21 { get { CheckDisposedStatus(); return (byte)nudColdValue21.Value; } set { CheckDisposedStatus(); if (_numericUpDownColdPercentageValue21 != value) { _numericUpDownColdPercentageValue21 = value; Utility.Threading.ExecuteAction(() => { nudColdValue21.Value = value; }, this); } } }

        /// <summary>
        /// Channel 22 has a CCT property here, bound to nudCctCurveValue22 and
        /// _numericUpDownCctCurveValue22 with the same check, cache and schedule sequence.
        /// </summary>
        public int CctValueNumeric22 { get { CheckDisposedStatus(); return (int)nudCctCurveValue22.Value; } set { CheckDisposedStatus(); if (_numericUpDownCctCurveValue22 != value) { _numericUpDownCctCurveValue22 = value; Utility.Threading.ExecuteAction(() => { nudCctCurveValue22.Value = value; }, this); } } }
        #endregion

        #endregion
    }
}
