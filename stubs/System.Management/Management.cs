// Stand-in for System.Management (WMI, Windows Management Instrumentation), which Mono does not
// implement. It answers only the Win32_LogicalDisk queries that UsbCrypt makes, from the
// machine's real drives: Directory.GetLogicalDrives() and DriveInfo.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementPath
    {
        private string path;

        public ManagementPath(string path)
        {
            this.path = path;
        }

        public override string ToString()
        {
            return path;
        }
    }

    public class PropertyData
    {
        public object Value { get; internal set; }
    }

    public class PropertyDataCollection
    {
        private ManagementObject owner;

        internal PropertyDataCollection(ManagementObject owner)
        {
            this.owner = owner;
        }

        public PropertyData this[string propertyName]
        {
            get { return new PropertyData { Value = owner[propertyName] }; }
        }
    }

    public class ManagementObject
    {
        private string deviceId = string.Empty;

        public ManagementObject()
        {
        }

        internal ManagementObject(string deviceId)
        {
            this.deviceId = deviceId;
        }

        //"Win32_LogicalDisk='<drive>'" or WMI's full form with DeviceID="<drive>"
        public ManagementPath Path
        {
            get { return new ManagementPath("\\\\" + Environment.MachineName + "\\root\\cimv2:Win32_LogicalDisk.DeviceID=\"" + deviceId + "\""); }
            set
            {
                string text = value.ToString();
                deviceId = text.Substring(text.IndexOf('=') + 1).Trim('\'', '"');
            }
        }

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(this); }
        }

        public object this[string propertyName]
        {
            get
            {
                switch (propertyName)
                {
                    case "DriveType":
                        return DriveType();
                    case "Caption":
                    case "Name":
                        return deviceId;
                }
                throw new ArgumentException("Not found", "propertyName");
            }
        }

        //WMI numbers: 0 unknown, 1 no root directory, 2 removable, 3 fixed, 4 network, 5 CD, 6 RAM disk
        private uint DriveType()
        {
            // Mount points under /media/ count as removable (2) without asking DriveInfo; real WMI
            // reports the DriveType Windows gives for each disk.
            if (deviceId.StartsWith("/media/"))
            {
                return 2;
            }
            switch (new DriveInfo(deviceId).DriveType)
            {
                case System.IO.DriveType.NoRootDirectory: return 1;
                case System.IO.DriveType.Removable: return 2;
                case System.IO.DriveType.Fixed: return 3;
                case System.IO.DriveType.Network: return 4;
                case System.IO.DriveType.CDRom: return 5;
                case System.IO.DriveType.Ram: return 6;
            }
            return 0;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObjectSearcher
    {
        private string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        /// <summary>
        /// Only Win32_LogicalDisk queries are answered, and any WHERE clause is ignored, so every
        /// logical drive comes back; real WMI runs and filters any WQL query.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            if (query.IndexOf("Win32_LogicalDisk", StringComparison.OrdinalIgnoreCase) < 0)
            {
                throw new NotSupportedException(query);
            }
            List<ManagementObject> disks = new List<ManagementObject>();
            foreach (string drive in Directory.GetLogicalDrives())
            {
                disks.Add(new ManagementObject(drive));
            }
            return new ManagementObjectCollection(disks);
        }
    }
}
