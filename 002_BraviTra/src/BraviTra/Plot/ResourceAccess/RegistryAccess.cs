using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.AccessControl;
using BraviTra.Plot.BusinessLogic.Configuration;
using BraviTra.Plot.Common.Attributes;
using Microsoft.Win32;

namespace BraviTra.Plot.ResourceAccess
{
    public class RegistryAccess : IRegistryAccess
    {
        private const string SzSoftware = "Software";

        private const string SzCompany = "renbeno";
        private const string SzAppName = "BraviTra";
        private const string SzModuleName = "LDFImport";
        private const string SzModuleVersion = "01.00";
        private const string SzWindowPosition = "Positions";

        private const string ConfigurationFileRegistryKeyName = "CnfFilePath";

        [Vb6Reference("WrCnfFileKey")]
        public void WriteConfigurationFilePath(string configurationFilePath)
        {
            if (ApplicationVersionKeyExists() || CreateApplicationVersionKey())
            {
                WriteToApplicationVersion(ConfigurationFileRegistryKeyName, configurationFilePath);
            }
        }

        [Vb6Reference("RdCnfFileKey")]
        public bool TryReadConfigFile(ref string configurationFileName)
        {
            var success = false;
            if (ApplicationVersionKeyExists())
            {
                success = TryReadFromApplicationVersion(ConfigurationFileRegistryKeyName, ref configurationFileName);
            }
            return success;
        }

        [Vb6Reference("RdWinPos")]
        public WindowPosition ReadWindowPosition(string windowName)
        {
            if (ApplicationVersionKeyExists())
            {
                var value = string.Empty;
                if (TryReadFromApplicationVersion(windowName, SzWindowPosition, ref value))
                {
                    var positions = value.Split(',');
                    int x;
                    int y;
                    if (positions.Length == 2 && int.TryParse(positions[0], out x) && int.TryParse(positions[1], out y))
                    {
                        return new WindowPosition { LeftUpperPixelCoordinateX = x, LeftUpperPixelCoordinateY = y, Name = windowName};
                    }
                }
            }
            return null;
        }

        public bool EnsureWindowPositionKeyExists()
        {
            return ApplicationVersionKeyExists(SzWindowPosition) || CreateApplicationVersionKey(SzWindowPosition);
        }

        [Vb6Reference("WrWinPos")]
        public void WriteWindowPositions(WindowPosition[] windowPositions)
        {
            foreach (var windowPosition in windowPositions)
            {
                if (!string.IsNullOrEmpty(windowPosition.Name))
                {
                    var value = string.Join(",", windowPosition.LeftUpperPixelCoordinateX, windowPosition.LeftUpperPixelCoordinateY);
                    WriteToApplicationVersion(windowPosition.Name, value, SzWindowPosition);
                }
            }
        }

        private bool ApplicationVersionKeyExists(string subKey = null)
        {
            using (var softwareRegKey = GetSoftwareRegistryKey(RegistryKeyPermissionCheck.ReadSubTree))
            {
                if (softwareRegKey != null)
                {
                    using (var companyKey = softwareRegKey.OpenSubKey(SzCompany))
                    {
                        if (companyKey != null)
                        {
                            using (var appKey = companyKey.OpenSubKey(SzAppName))
                            {
                                if (appKey != null)
                                {
                                    using (var moduleKey = appKey.OpenSubKey(SzModuleName))
                                    {
                                        if (moduleKey != null)
                                        {
                                            using (var versionKey = moduleKey.OpenSubKey(SzModuleVersion))
                                            {
                                                if (versionKey != null)
                                                {
                                                    if (subKey == null)
                                                    {
                                                        return true;
                                                    }
                                                    using (var subRegKey = versionKey.OpenSubKey(subKey))
                                                    {
                                                        if (subRegKey != null)
                                                        {
                                                            return true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        private bool CreateApplicationVersionKey(string subKey = null)
        {
            using (var softwareRegKey = GetSoftwareRegistryKey(RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                if (softwareRegKey != null)
                {
                    var keyPath = GetApplicationVersionKeyPath(subKey);
                    using (var subRegKey = softwareRegKey.CreateSubKey(keyPath))
                    {
                        if (subRegKey != null)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private void WriteToApplicationVersion(string keyName, string value, string registrySubKey = null)
        {
            using (var softwareRegKey = GetSoftwareRegistryKey(RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                if (softwareRegKey != null)
                {
                    var keyPath = GetApplicationVersionKeyPath(registrySubKey);
                    using (var subRegKey = softwareRegKey.OpenSubKey(keyPath, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.SetValue))
                    {
                        if (subRegKey != null)
                        {
                            subRegKey.SetValue(keyName, value);
                        }
                    }
                }
            }
        }

        private bool TryReadFromApplicationVersion(string keyName, ref string registryValue)
        {
            registryValue = null;
            using (var softwareRegKey = GetSoftwareRegistryKey(RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                if (softwareRegKey != null)
                {
                    var keyPath = GetApplicationVersionKeyPath();
                    using (var subRegKey = softwareRegKey.OpenSubKey(keyPath))
                    {
                        if (subRegKey != null)
                        {
                            var registryValueNames = subRegKey.GetValueNames();
                            if (!registryValueNames.Contains(keyName))
                            {
                                return false;
                            }
                            else
                            {
                                registryValue = (string)subRegKey.GetValue(keyName);
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        private bool TryReadFromApplicationVersion(string keyName, string versionSubPath, ref string registryValue)
        {
            registryValue = null;
            using (var softwareRegKey = GetSoftwareRegistryKey(RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                if (softwareRegKey != null)
                {
                    var keyPath = GetApplicationVersionKeyPath(versionSubPath);
                    using (var subRegKey = softwareRegKey.OpenSubKey(keyPath))
                    {
                        if (subRegKey != null)
                        {
                            registryValue = (string)subRegKey.GetValue(keyName);
                            return registryValue != null;
                        }
                    }
                }
            }

            return false;
        }

        private static RegistryKey GetSoftwareRegistryKey(RegistryKeyPermissionCheck rights)
        {
            return Registry.CurrentUser.OpenSubKey(SzSoftware, rights);
        }

        private static string GetApplicationVersionKeyPath(string versionSubPath = null)
        {
            if (string.IsNullOrEmpty(versionSubPath))
            {
                return string.Join("\\", SzCompany, SzAppName, SzModuleName, SzModuleVersion);
            }

            return string.Join("\\", SzCompany, SzAppName, SzModuleName, SzModuleVersion, versionSubPath);
        }
    }
}
