using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Utility
{
    /// <summary>
    /// Static class containing all the required information to determine an application's location in the file system independent of version number.
    /// The assembly has to carry two new attributes, called GuidAttribute and ProfileAttribute
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public static class AssemblyInfo
    {
        #region Main functions

        private const int TRIAL_PERIOD_MONTHS = 2;

        public static string GetAssemblyLocation()
        {
            return Assembly.GetEntryAssembly().Location;
        }

        public static string GetApplicationDataPathWithApplicationSpecificHash()
        {
            Assembly executingAssembly = Assembly.GetEntryAssembly();
            string executingAssemblyLocation = executingAssembly.Location;
            HashAlgorithm hashAlgorithm = SHA1.Create();
            if (hashAlgorithm != null)
            {
                byte[] assemblyPathHash = hashAlgorithm.ComputeHash(System.Text.Encoding.UTF8.GetBytes(executingAssemblyLocation));
                string assemblyPathHashString = Conversion.ParseByteArrayToHexString(assemblyPathHash);
                string applicationDataPath = GetApplicationDataPath();
                string applicationDataPathWithApplicationSpecificHash = Path.Combine(applicationDataPath, assemblyPathHashString);

                if (!Directory.Exists(applicationDataPathWithApplicationSpecificHash))
                    Directory.CreateDirectory(applicationDataPathWithApplicationSpecificHash);

                return applicationDataPathWithApplicationSpecificHash;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the application data path, if it does not exist it will be created.
        /// </summary>
        /// <returns>Application specific local application data location including ProductName and Profile, if any</returns>
        public static string GetApplicationDataPath()
        {
            string executingApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            object[] productAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            object[] profileAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyInfoAttributes.ProfileAttribute), false);


            string pathPostFix = "";

            if (productAttributes.Length == 1)
                pathPostFix += ((AssemblyProductAttribute)productAttributes[0]).Product;

            if (profileAttributes.Length == 1)
                pathPostFix += "." + ((AssemblyInfoAttributes.ProfileAttribute)profileAttributes[0]).Profile;

            if (pathPostFix.Length > 1)
                executingApplicationDataPath = Path.Combine(executingApplicationDataPath, pathPostFix);
            else
                throw new ApplicationException("Could not find application product name or profile GetADP");

            if (!Directory.Exists(executingApplicationDataPath))
                Directory.CreateDirectory(executingApplicationDataPath);

            return executingApplicationDataPath;
        }

        public static string GetGuid()
        {
            object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
            if (attributes.Length == 1)
                return ((GuidAttribute)attributes[0]).Value;
            throw new ApplicationException("Could not find application GUID");
        }

        public static string GetProductName()
        {
            string result = string.Empty;
            object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);

            if (attributes.Length <= 0)
                throw new ApplicationException("Could not find assembly information PRODUCTNAME");

            if (attributes.Length > 1)
                throw new ApplicationException("Several assembly information ASSEMBLYTITLE, please return only one");

            result = ((AssemblyProductAttribute)attributes[0]).Product;
            return result;
        }

        public static string GetApplicationTitle()
        {
            string result = string.Empty;
            object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

            if (attributes.Length == 0)
                throw new ApplicationException("Could not find assembly information ASSEMBLYTITLE");

            if (attributes.Length > 1)
                throw new ApplicationException("Several assembly information ASSEMBLYTITLE, please return only one");

            result = ((AssemblyTitleAttribute)attributes[0]).Title;
            return result;
        }

        public static string GetApplicationVersionFull()
        {
            string result = Assembly.GetEntryAssembly().GetName().Version.ToString();
            return result;
        }

        public static SimpleVersion GetApplicationVersionSimple()
        {
            object[] simpleVersionAttributesMajor = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyInfoAttributes.SimpleVersionMajorAttribute), false);
            if (simpleVersionAttributesMajor.Length != 1)
                throw new ApplicationException("Could not find application assembly information SIMPLEVERSIONMAJORNO");
            int simpleVersionMajor = ((AssemblyInfoAttributes.SimpleVersionMajorAttribute)simpleVersionAttributesMajor[0]).SimpleVersionMajor;

            object[] simpleVersionAttributesMinor = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyInfoAttributes.SimpleVersionMinorAttribute), false);
            int simpleVersionMinor = 0;
            if (simpleVersionAttributesMinor.Length != 1)
                throw new ApplicationException("Could not find application assembly information SIMPLEVERSIONMINORNO");
            simpleVersionMinor = ((AssemblyInfoAttributes.SimpleVersionMinorAttribute)simpleVersionAttributesMinor[0]).SimpleVersionMinor;
            if (simpleVersionMinor < 0)
                simpleVersionMinor = 0;
            if (simpleVersionMinor > 99)
                simpleVersionMinor = 99;

            object[] simpleVersionAttributesMicro = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyInfoAttributes.SimpleVersionMicroAttribute), false);
            if (simpleVersionAttributesMicro.Length != 1)
                throw new ApplicationException("Could not find application assembly information SIMPLEVERSIONMICRONO");
            int simpleVersionMicro = ((AssemblyInfoAttributes.SimpleVersionMicroAttribute)simpleVersionAttributesMicro[0]).SimpleVersionMicro;

            object[] simpleVersionAttributesUpdate = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyInfoAttributes.SimpleVersionUpdateAttribute), false);
            int simpleVersionUpdate = 0;
            if (simpleVersionAttributesUpdate.Length == 1)
                simpleVersionUpdate = ((AssemblyInfoAttributes.SimpleVersionUpdateAttribute)simpleVersionAttributesUpdate[0]).SimpleVersionUpdate;
            else
                throw new ApplicationException("Could not find application assembly information SIMPLEVERSIONUPDATENO");

            SimpleVersion result = new SimpleVersion(simpleVersionMajor, simpleVersionMinor, simpleVersionMicro, simpleVersionUpdate);
            return result;
        }

        public static bool GetUpdaterFlag()
        {
            object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyInfoAttributes.UpdaterAttribute), false);
            if (attributes.Length == 1)
                return ((AssemblyInfoAttributes.UpdaterAttribute)attributes[0]).Updater;
            throw new ApplicationException("Could not find application updater information");
        }

        public static bool WithinTrialPeriod()
        {
            DateTime dtNow = DateTime.Now;
            return dtNow.CompareTo(EndOfTrialPeriod()) < 0;
        }

        public static DateTime EndOfTrialPeriod()
        {
            return GetBuildDateTime(Assembly.GetEntryAssembly()).AddMonths(TRIAL_PERIOD_MONTHS);
        }

        public static bool GetTimeBomb()
        {
            object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyInfoAttributes.TimeBombAttribute), false);
            if (attributes.Length == 1)
                return ((AssemblyInfoAttributes.TimeBombAttribute)attributes[0]).TimeBomb;
            throw new ApplicationException("Could not find application timebomb attribute");
        }

        public static bool GetUserSoftwareKey()
        {
            object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyInfoAttributes.UserSoftwareKeyAttribute), false);
            if (attributes.Length == 1)
                return ((AssemblyInfoAttributes.UserSoftwareKeyAttribute)attributes[0]).UserSoftwareKey;
            throw new ApplicationException("Could not find UserSoftwareKey");
        }

        #endregion Main functions

        #region Utility functions

        public static void ExtractResourceToFile(string resourceName, string filename)
        {
            if (!File.Exists(filename))
            {
                using (Stream s = Assembly.GetCallingAssembly().GetManifestResourceStream(resourceName))
                {
                    using (FileStream fs = new FileStream(filename, FileMode.Create))
                    {
                        if (s == null)
                            return;
                        byte[] b = new byte[s.Length];
                        int r = s.Read(b, 0, b.Length);
                        fs.Write(b, 0, r);
                    }
                }
            }
        }

        public static DateTime GetBuildDateTime(Assembly assembly)
        {
            if (File.Exists(assembly.Location))
            {
                byte[] tmpBuffer = new byte[Math.Max(Marshal.SizeOf(typeof(Coff)), 4)];

                using (FileStream fileStream = new FileStream(assembly.Location, FileMode.Open, FileAccess.Read))
                {
                    fileStream.Position = 60;
                    int i = fileStream.Read(tmpBuffer, 0, 4);
                    if (i == 4)
                    {
                        fileStream.Position = BitConverter.ToUInt32(tmpBuffer, 0);
                        i = fileStream.Read(tmpBuffer, 0, 4);
                        if (i == 4)
                        {
                            i = fileStream.Read(tmpBuffer, 0, tmpBuffer.Length);
                            if (i == tmpBuffer.Length)
                            {
                                DateTime dtBuild = new DateTime(1970, 1, 1);
                                GCHandle hCoffHeaderData = GCHandle.Alloc(tmpBuffer, GCHandleType.Pinned);
                                try
                                {
                                    Coff structCoFFHader = (Coff)Marshal.PtrToStructure(hCoffHeaderData.AddrOfPinnedObject(), typeof(Coff));
                                    dtBuild = (new DateTime(1970, 1, 1) + new TimeSpan((long)structCoFFHader.TimeDateStamp * 10000000)).ToLocalTime();
                                }
                                finally
                                {
                                    hCoffHeaderData.Free();
                                }
                                return dtBuild;
                            }
                        }
                    }
                }
            }
            return new DateTime();
        }

        #region Nested type: Coff

        // From winnt.h
        [StructLayout(LayoutKind.Sequential)]
        private struct Coff
        {
            public ushort Machine;
            [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
            public ushort NumberOfSections;
            public uint TimeDateStamp;
            [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
            public uint PointerToSymbolTable;
            [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
            public uint NumberOfSymbols;
            [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
            public ushort SizeOfOptionalHeader;
            [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
            public ushort Characteristics;
        }

        #endregion

        #endregion
    }
}
