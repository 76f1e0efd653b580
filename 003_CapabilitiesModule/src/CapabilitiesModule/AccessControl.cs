using System;
using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using NetworkLayout;

namespace CapabilitiesModule
{
    /// <summary>
    /// The access levels known for the selected device (by id and by name). Setting or resetting
    /// a level on a node raises AccessLevelSet for that node; this class sends nothing to the
    /// device itself.
    /// </summary>
    public static class AccessControl
    {
        private const string AFTER_SALE_ACCESS_LEVEL = "AfterSale";

        public static event EventHandler<AccessLevelSetEventArgs> AccessLevelSet;

        public static Dictionary<int, AccessLevel> Levels { get; set; } = new Dictionary<int, AccessLevel>();

        public static Dictionary<string, AccessLevel> LevelsByName { get; set; } = new Dictionary<string, AccessLevel>();

        public static void AddLevel(AccessLevel level)
        {
            Levels[level.LevelId] = level;
            if (level.Name != null)
            {
                LevelsByName[level.Name] = level;
            }
        }

        public static void ClearAccessLevels()
        {
            Levels.Clear();
            LevelsByName.Clear();
        }

        /// <summary>
        /// Makes sure the after-sale level, which the capabilities facade raises to, is known.
        /// </summary>
        public static void AddDefaultKeys()
        {
            if (!LevelsByName.ContainsKey(AFTER_SALE_ACCESS_LEVEL))
            {
                AddLevel(new AccessLevel((byte)(Levels.Keys.DefaultIfEmpty(-1).Max() + 1), AFTER_SALE_ACCESS_LEVEL, null, false));
            }
        }

        public static void SetAccessLevel(int levelId, NetworkNode node)
        {
            Levels.TryGetValue(levelId, out var level);
            SetCustomAccessLevel(level, node);
        }

        public static void SetAccessLevel(string levelName, NetworkNode node)
        {
            LevelsByName.TryGetValue(levelName ?? string.Empty, out var level);
            SetCustomAccessLevel(level, node);
        }

        /// <summary>
        /// Sets the first available level on the node.
        /// </summary>
        public static void SetDefaultAccessLevel(NetworkNode node)
        {
            SetCustomAccessLevel(Levels.Values.FirstOrDefault(), node);
        }

        public static void SetAfterSaleAccessLevel(NetworkNode node)
        {
            SetAccessLevel(AFTER_SALE_ACCESS_LEVEL, node);
        }

        public static void SetCustomAccessLevel(AccessLevel level, NetworkNode node)
        {
            AccessLevelSet?.Invoke(null, new AccessLevelSetEventArgs { NetworkNode = node });
        }

        public static void ResetAccessLevel(NetworkNode node)
        {
            SetCustomAccessLevel(null, node);
        }
    }
}
