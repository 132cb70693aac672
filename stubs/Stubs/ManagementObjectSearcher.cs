// Stand-in for System.Management (WMI), which is part of Windows; its NuGet package throws on
// Linux. The plug-and-play list is read from the environment variable PNP_DEVICES: one object per
// caption, captions separated by ';', for example "USB Serial Port (COM5);Communications Port (COM6)".
// Only the members the library calls are here.
using System;
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// Lists the plug-and-play devices named in PNP_DEVICES, whatever the scope and query.
    /// </summary>
    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string scope, string queryString)
        {
        }

        public List<ManagementObject> Get()
        {
            List<ManagementObject> found = new List<ManagementObject>();
            string captions = Environment.GetEnvironmentVariable("PNP_DEVICES");
            if (captions != null)
            {
                foreach (string caption in captions.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                {
                    found.Add(new ManagementObject(caption));
                }
            }
            return found;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// One plug-and-play device; only its Caption is known.
    /// </summary>
    public class ManagementObject
    {
        private string m_Caption;

        public ManagementObject(string caption)
        {
            m_Caption = caption;
        }

        public object this[string propertyName]
        {
            get { return propertyName == "Caption" ? m_Caption : null; }
        }
    }
}
