/*
 * Supplies fixed option lists and setpoint bounds for a view model to bind to, each built on
 * demand from two lookup tables: ConstantTable gives the integer keys and StringTable gives the
 * display labels. Every dictionary property creates a new Dictionary on each read, so a caller may
 * change what it receives without affecting later reads, and the properties share no state. Modes
 * is the only list whose labels are computed rather than looked up.
 */
namespace FeatureActiLume.ViewModelDefaults;

using System.Collections.Generic;
using System.Globalization;

public static class ActiLumeGeneralViewModelDefaults
{
    public static Dictionary<int, string> Configurations
    {
        get
        {
            // Dictionary.Add throws ArgumentException on a duplicate key, so if two ConstantTable
            // lookups here ever returned the same integer, reading this property would throw
            // rather than keep one entry.
            Dictionary<int, string> configs = new();

            configs.Add(ConstantTable.Get(0), StringTable.Get(10270));
            configs.Add(ConstantTable.Get(2), StringTable.Get(10272));
            configs.Add(ConstantTable.Get(4), StringTable.Get(10302));

            return configs;
        }
    }

    public static Dictionary<int, string> IrChannels
    {
        get
        {
            Dictionary<int, string> channels = new();

            channels.Add(ConstantTable.Get(0), StringTable.Get(11214));
            channels.Add(ConstantTable.Get(2), StringTable.Get(11210));
            channels.Add(ConstantTable.Get(4), StringTable.Get(10292));
            channels.Add(ConstantTable.Get(5), StringTable.Get(10294));
            channels.Add(ConstantTable.Get(8), StringTable.Get(11212));
            channels.Add(ConstantTable.Get(7), StringTable.Get(11208));
            channels.Add(ConstantTable.Get(10), StringTable.Get(10290));

            return channels;
        }
    }

    public static Dictionary<int, string> Regions
    {
        get
        {
            Dictionary<int, string> regions = new();

            regions.Add(ConstantTable.Get(0), StringTable.Get(11205));
            regions.Add(ConstantTable.Get(2), StringTable.Get(11200));

            return regions;
        }
    }

    public static Dictionary<int, string> FadeTimes
    {
        get
        {
            // The first seven key lookups are the same, in the same order, as in IrChannels, and
            // nine more follow, so the shared keys line up across both lists while their labels
            // differ.
            Dictionary<int, string> times = new();

            times.Add(ConstantTable.Get(0), StringTable.Get(11236));
            times.Add(ConstantTable.Get(2), StringTable.Get(11229));
            times.Add(ConstantTable.Get(4), StringTable.Get(11263));
            times.Add(ConstantTable.Get(5), StringTable.Get(11253));
            times.Add(ConstantTable.Get(8), StringTable.Get(11234));
            times.Add(ConstantTable.Get(7), StringTable.Get(11249));
            times.Add(ConstantTable.Get(10), StringTable.Get(11149));
            times.Add(ConstantTable.Get(9), StringTable.Get(11145));
            times.Add(ConstantTable.Get(11), StringTable.Get(11238));
            times.Add(ConstantTable.Get(12), StringTable.Get(11256));
            times.Add(ConstantTable.Get(13), StringTable.Get(11233));
            times.Add(ConstantTable.Get(14), StringTable.Get(11206));
            times.Add(ConstantTable.Get(15), StringTable.Get(11244));
            times.Add(ConstantTable.Get(3), StringTable.Get(11241));
            times.Add(ConstantTable.Get(16), StringTable.Get(11217));
            times.Add(ConstantTable.Get(17), StringTable.Get(11218));

            return times;
        }
    }

    public static Dictionary<int, string> Modes
    {
        get
        {
            var dict = new Dictionary<int, string>();
            // ConstantTable.Get(2) gives both the start and the step, and Get(18) gives an
            // inclusive upper bound; for example, a step of 5 with a bound of 20 would give keys
            // 5, 10, 15 and 20.
            for (int i = ConstantTable.Get(2);
                i <= ConstantTable.Get(18);
                i += ConstantTable.Get(2))
            {
                // InvariantCulture keeps each label a plain digit string whatever the current
                // culture, so key 10 always reads "10".
                dict.Add(i, i.ToString(CultureInfo.InvariantCulture));
            }
            return dict;
        }
    }

    public static Dictionary<int, string> OccupancyModes
    {
        get
        {
            Dictionary<int, string> modes = new();

            modes.Add(ConstantTable.Get(0), StringTable.Get(11160));
            modes.Add(ConstantTable.Get(2), StringTable.Get(11151));
            modes.Add(ConstantTable.Get(4), StringTable.Get(11153));

            return modes;
        }
    }

    /// <summary>
    /// The lower bound is read from ConstantTable on every access rather than cached, and
    /// MaxCalibratedSetpoint reads its upper bound the same way.
    /// </summary>
    public static int MinCalibratedSetpoint
    {
        get
        {
            return ConstantTable.Get(0);
        }
    }

    public static int MaxCalibratedSetpoint
    {
        get
        {
            return ConstantTable.Get(19);
        }
    }
}
