using System;

namespace Utility
{
    /// <summary>
    /// Assembly attributes an entry program carries and AssemblyInfo reads: profile, simple version,
    /// updater flag, time bomb and user software key.
    /// </summary>
    public static class AssemblyInfoAttributes
    {
        [AttributeUsage(AttributeTargets.Assembly)]
        public sealed class ProfileAttribute : Attribute
        {
            public ProfileAttribute(string profile) { Profile = profile; }
            public string Profile { get; }
        }

        [AttributeUsage(AttributeTargets.Assembly)]
        public sealed class SimpleVersionMajorAttribute : Attribute
        {
            public SimpleVersionMajorAttribute(int simpleVersionMajor) { SimpleVersionMajor = simpleVersionMajor; }
            public int SimpleVersionMajor { get; }
        }

        [AttributeUsage(AttributeTargets.Assembly)]
        public sealed class SimpleVersionMinorAttribute : Attribute
        {
            public SimpleVersionMinorAttribute(int simpleVersionMinor) { SimpleVersionMinor = simpleVersionMinor; }
            public int SimpleVersionMinor { get; }
        }

        [AttributeUsage(AttributeTargets.Assembly)]
        public sealed class SimpleVersionMicroAttribute : Attribute
        {
            public SimpleVersionMicroAttribute(int simpleVersionMicro) { SimpleVersionMicro = simpleVersionMicro; }
            public int SimpleVersionMicro { get; }
        }

        [AttributeUsage(AttributeTargets.Assembly)]
        public sealed class SimpleVersionUpdateAttribute : Attribute
        {
            public SimpleVersionUpdateAttribute(int simpleVersionUpdate) { SimpleVersionUpdate = simpleVersionUpdate; }
            public int SimpleVersionUpdate { get; }
        }

        [AttributeUsage(AttributeTargets.Assembly)]
        public sealed class UpdaterAttribute : Attribute
        {
            public UpdaterAttribute(bool updater) { Updater = updater; }
            public bool Updater { get; }
        }

        [AttributeUsage(AttributeTargets.Assembly)]
        public sealed class TimeBombAttribute : Attribute
        {
            public TimeBombAttribute(bool timeBomb) { TimeBomb = timeBomb; }
            public bool TimeBomb { get; }
        }

        [AttributeUsage(AttributeTargets.Assembly)]
        public sealed class UserSoftwareKeyAttribute : Attribute
        {
            public UserSoftwareKeyAttribute(bool userSoftwareKey) { UserSoftwareKey = userSoftwareKey; }
            public bool UserSoftwareKey { get; }
        }
    }
}
