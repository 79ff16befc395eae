/*
 * Lists installed app packages through PackageManager and reads each package's AppxManifest.xml
 * for a display name and the first application Id. It stores the result in _appList as short
 * display name mapped to an application user model ID of the form "FamilyName!Id". RunMetroApp
 * takes such an ID and starts the app through the COM ApplicationActivationManager. AppExist
 * checks the current user's packages by family name alone. GetDisplayName and GetidName each load
 * the manifest separately and walk the same Package, Applications, Application path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Xml;
using Windows.ApplicationModel;
using Windows.Management.Deployment;

namespace TaichiHome.Controls
{
    public class MetroAppSearcher
    {
        /// <summary>
        /// Activates options to start a new instance of a Store app.
        /// </summary>
        public enum ActivateOptions
        {
            None = 0x00000000,  // No flags set
            DesignMode = 0x00000001,  // The application is being activated for design mode, and thus will not be able to
            // to create an immersive window. Window creation must be done by design tools which
            // load the necessary components by communicating with a designer-specified service on
            // the site chain established on the activation manager.  The splash screen normally
            // shown when an application is activated will also not appear.  Most activations
            // will not use this flag.
            NoErrorUI = 0x00000002,  // Do not show an error dialog if the app fails to activate.                                
            NoSplashScreen = 0x00000004,  // Do not show the splash screen when activating the app.
        }

        /// <summary>
        /// Maps display name to "FamilyName!AppId". It is rebuilt from scratch on every
        /// GetInstalledMetroAppList call and never merged.
        /// </summary>
        internal Dictionary<string, string> _appList;
        int index;

        public void GetInstalledMetroAppList()
        {
            // The parameterless overload lists packages for all users through FindPackages, not
            // only the current user.
            GetInstalledMetroAppList(false);
        }
        public void GetInstalledMetroAppList(bool forCurrentUser)
        {
            if (null != _appList)
            {
                _appList.Clear();
                _appList = null;
            }

            _appList = new Dictionary<string, string>();

            PackageManager manager = new PackageManager();
            // For the current user, packages are looked up by the SID string of the running
            // Windows identity.
            IEnumerable<Package> packagesEnumerable = forCurrentUser ? manager.FindPackagesForUser(WindowsIdentity.GetCurrent().User.Value) : manager.FindPackages();

            foreach (var package in packagesEnumerable)
            {
                // The try sits inside the loop. A missing manifest or missing attribute is logged
                // and skips only that package, and the enumeration goes on.
                try
                {
                    Console.WriteLine(package.Id.Name);
                    string appFullName = package.Id.FamilyName;

                    bool isFramework = package.Id.Name + "_" + package.Id.PublisherId != appFullName;

                    bool isSupernotePackage = appFullName.ToUpperInvariant().Contains("SUPERNOTE");

                    string displayName = GetDisplayName(package.InstalledLocation.Path, package.Id.Name);

                    // Falls back to the package Name when the manifest has no display name or
                    // holds an unresolved "ms-resource:" reference.
                    if (string.IsNullOrEmpty(displayName) || displayName.Contains("ms-resource"))
                    {
                        displayName = package.Id.Name;
                    }

                    // Dotted names keep only their last segment, and then a fixed word is removed
                    // wherever it appears. For example, "Vendor.Suite.Reader" becomes "Reader".
                    // Names without a dot are left as they are.
                    if (displayName.Contains("."))
                    {
                        var tmp = displayName.Split('.');
                        displayName = tmp[tmp.Length - 1];
                        displayName = displayName.Replace("Bing", "");
                    }
                    // Returns null when no Application element has an Id, and the check below then
                    // drops the package.
                    string idName = GetidName(package.InstalledLocation.Path);

                    if (!string.IsNullOrEmpty(appFullName) && !string.IsNullOrEmpty(displayName) && !string.IsNullOrEmpty(idName))
                    {
                        // When two packages share a display name, the first one enumerated wins.
                        // The later ones are ignored silently instead of making Add throw.
                        if (!_appList.ContainsKey(displayName))
                        {
                            // The value takes the form RunMetroApp expects, for example
                            // "Pub.App_abc123!App".
                            _appList.Add(displayName, appFullName + "!" + idName);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.log_error(ex.Message, -1, "", "GetInstalledMetroAppList");
                }
            }
        }

        /// <summary>
        /// Compares the exact package family name, without the "!Id" part, against the current
        /// user's packages. It returns false on no match and also when the lookup throws.
        /// </summary>
        public static bool AppExist(string appFullName)
        {
            bool bFind = false;
            
            try
            {
                PackageManager manager = new PackageManager();
                IEnumerable<Package> packagesEnumerable = manager.FindPackagesForUser(WindowsIdentity.GetCurrent().User.Value);

                foreach (var package in packagesEnumerable)
                {
                    if(package.Id.FamilyName == appFullName)
                    {
                        bFind = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.log_error(ex.Message, -1, "", "Tutorial error");
            }

            return bFind;
        }

        public void Next()
        {                        
            // Starts a fixed application user model ID with no existence check. An install check,
            // if wanted, has to go through AppExist first.
            RunMetroApp("B9ECED6F.BRIVERIATutorialforTrio_qmba6cd70vzyy!App");
        }

        /// <summary>
        /// Initializes COM as single-threaded on the calling thread and creates the activation
        /// manager out of process. It lets the started app take the foreground and activates the
        /// app with no arguments. It returns nothing and reports no failure to the caller.
        /// </summary>
        public static void RunMetroApp(string appUserModelId)
        {
            try
            {
                uint pid;

                IntPtr hNativeObject = IntPtr.Zero;
                var iid = new Guid("2e941141-7f97-4756-ba1d-9decde894a3d"); // IApplicationActivationManager
                var clsid = new Guid("45BA127D-10A8-46EA-8AB7-56EA9078943C"); // ApplicationActivationManager
                // Paired with CoUninitialize in the finally block, so each call leaves the
                // thread's COM state as it found it.
                Win32Api.CoInitializeEx(IntPtr.Zero, Win32Api.CoInit.ApartmentThreaded);
                uint hResult = Win32Api.CoCreateInstance(clsid, IntPtr.Zero, Win32Api.CLSCTX.CLSCTX_LOCAL_SERVER, iid, out hNativeObject);
                // An hResult of zero is S_OK. Any other result skips activation.
                if (hResult == 0 && hNativeObject != IntPtr.Zero)
                {
                    IApplicationActivationManager implementation = Marshal.GetObjectForIUnknown(hNativeObject) as IApplicationActivationManager;
                    if (implementation != null)
                    {
                        // Grants the activated app's process permission to bring its window to the
                        // front over this console.
                        Win32Api.CoAllowSetForegroundWindow(implementation, IntPtr.Zero);
                        IntPtr tmp = implementation.ActivateApplication(appUserModelId, null, TaichiHome.ActivateOptions.None, out pid);

                        Marshal.ReleaseComObject(implementation);
                        Marshal.Release(hNativeObject);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Win32Api.CoUninitialize();
            }
        }

        /// <summary>
        /// Loading with a null XmlResolver keeps the parser from fetching any external resource the
        /// manifest refers to. Only top-level Package elements are searched. Names are matched
        /// through XmlNode.Name, which includes any namespace prefix. The result is the DisplayName
        /// of the first VisualElements found, or null.
        /// </summary>
        private string GetDisplayName(string dirPath, string name)
        {
            DirectoryInfo info = new DirectoryInfo(dirPath);

            string metroAppManifestLocation = dirPath + @"\AppxManifest.xml";
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(metroAppManifestLocation);
            string datadisplayName = null;
            var nl = doc.ChildNodes;

            foreach (XmlNode node in nl)
            {
                if (node.Name == "Package")
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        if (childNode.Name == "Applications")
                        {
                            foreach (XmlNode subNode in childNode.ChildNodes)
                            {
                                if (subNode.Name == "Application")
                                {
                                    foreach (XmlNode itemNode in subNode.ChildNodes)
                                    {

                                        if (itemNode.Name == "VisualElements")
                                        {
                                            // A VisualElements element without a DisplayName
                                            // attribute throws here. The caller's catch then skips
                                            // the whole package.
                                            datadisplayName = itemNode.Attributes["DisplayName"].Value;
                                        }


                                        if (!string.IsNullOrEmpty(datadisplayName))
                                        {
                                            break;
                                        }
                                    }
                                }

                                // Each loop level breaks once a name is found, so the first match
                                // wins at every depth.
                                if (!string.IsNullOrEmpty(datadisplayName))
                                {
                                    break;
                                }
                            }
                        }


                        if (!string.IsNullOrEmpty(datadisplayName))
                        {
                            break;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(datadisplayName))
                {
                    break;
                }
            }

            return datadisplayName;
        }

        /// <summary>
        /// Uses the same walk as GetDisplayName and returns the Id of the first Application that
        /// has a non-empty Id attribute, or null. A missing manifest makes Load throw to the
        /// caller.
        /// </summary>
        private string GetidName(string dirPath)
        {
            DirectoryInfo info = new DirectoryInfo(dirPath);

            string metroAppManifestLocation = dirPath + @"\AppxManifest.xml";
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(metroAppManifestLocation);
            string id = null;
            var nl = doc.ChildNodes;

            foreach (XmlNode node in nl)
            {
                if (node.Name == "Package")
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        if (childNode.Name == "Applications")
                        {
                            foreach (XmlNode subNode in childNode.ChildNodes)
                            {
                                if (subNode.Name == "Application")
                                {
                                    if (subNode.Attributes["Id"] != null)
                                    {
                                        id = subNode.Attributes["Id"].Value;

                                        if (!string.IsNullOrEmpty(id))
                                        {
                                            break;
                                        }
                                    }
                                }

                                if (!string.IsNullOrEmpty(id))
                                {
                                    break;
                                }
                            }
                        }


                        if (!string.IsNullOrEmpty(id))
                        {
                            break;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(id))
                {
                    break;
                }
            }

            return id;
        }
    }
}
