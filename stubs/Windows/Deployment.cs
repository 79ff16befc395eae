/*
 * Stands in for the Windows Runtime package types that the program uses
 * (Windows.Management.Deployment.PackageManager, Windows.ApplicationModel.Package and PackageId,
 * Windows.Storage.StorageFolder). PackageManager lists the packages that Windows registers for the
 * current user under HKCU\Software\Classes\Local Settings\Software\Microsoft\Windows\CurrentVersion\
 * AppModel\Repository\Packages: one subkey per package full name
 * (Name_Version_Architecture_ResourceId_PublisherId), whose PackageRootFolder value is the
 * installed folder. The program calls FindPackagesForUser with the current user's SID only, so it
 * reads the same key as FindPackages.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using Windows.ApplicationModel;

namespace Windows.Management.Deployment
{
    public sealed class PackageManager
    {
        private const string PackagesKey = @"Software\Classes\Local Settings\Software\Microsoft\Windows\CurrentVersion\AppModel\Repository\Packages";

        public IEnumerable<Package> FindPackages()
        {
            List<Package> packages = new List<Package>();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PackagesKey))
            {
                if (key == null)
                    return packages;
                foreach (string fullName in key.GetSubKeyNames())
                {
                    string[] parts = fullName.Split('_');
                    if (parts.Length != 5)
                        continue;
                    using (RegistryKey package = key.OpenSubKey(fullName))
                        packages.Add(new Package(parts[0], parts[4], package.GetValue("PackageRootFolder") as string));
                }
            }
            return packages;
        }

        public IEnumerable<Package> FindPackagesForUser(string userSecurityId)
        {
            return FindPackages();
        }
    }
}

namespace Windows.ApplicationModel
{
    public sealed class Package
    {
        internal Package(string name, string publisherId, string installedPath)
        {
            Id = new PackageId(name, publisherId);
            InstalledLocation = new Windows.Storage.StorageFolder(installedPath);
        }

        public PackageId Id { get; private set; }

        public Windows.Storage.StorageFolder InstalledLocation { get; private set; }
    }

    public sealed class PackageId
    {
        internal PackageId(string name, string publisherId)
        {
            Name = name;
            PublisherId = publisherId;
            FamilyName = name + "_" + publisherId;
        }

        public string Name { get; private set; }

        public string PublisherId { get; private set; }

        public string FamilyName { get; private set; }
    }
}

namespace Windows.Storage
{
    public sealed class StorageFolder
    {
        internal StorageFolder(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }
}
