// Stand-in for Windows Management Instrumentation (System.Management), used on non-Windows builds only.
// It answers "SELECT * FROM Win32_DiskDrive" with this machine's disks from /sys/block, each with one
// property, "Signature": the MBR disk signature, or null where the first sector can't be read or has none.
// Any other query finds nothing.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string _query;

        public ManagementObjectSearcher(string query)
        {
            _query = query;
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementObject> disks = new List<ManagementObject>();
            if (string.Equals(_query.Trim(), "SELECT * FROM Win32_DiskDrive", StringComparison.OrdinalIgnoreCase) && Directory.Exists("/sys/block"))
            {
                string[] entries = Directory.GetFileSystemEntries("/sys/block");
                Array.Sort(entries, StringComparer.Ordinal);
                foreach (string entry in entries)
                {
                    if (Directory.Exists(Path.Combine(entry, "device")))
                    {
                        disks.Add(new ManagementObject(new PropertyData("Signature", ReadSignature("/dev/" + Path.GetFileName(entry)))));
                    }
                }
            }
            return new ManagementObjectCollection(disks);
        }

        private static object ReadSignature(string device)
        {
            byte[] sector = new byte[512];
            try
            {
                using (FileStream fs = new FileStream(device, FileMode.Open, FileAccess.Read))
                {
                    int read = 0;
                    int n;
                    while (read < sector.Length && (n = fs.Read(sector, read, sector.Length - read)) > 0)
                    {
                        read += n;
                    }
                    if (read < sector.Length)
                    {
                        return null;
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return null;
            }
            if (sector[510] != 0x55 || sector[511] != 0xAA)
            {
                return null;
            }
            return (uint)(sector[440] | sector[441] << 8 | sector[442] << 16 | sector[443] << 24);
        }
    }

    /// <summary>
    /// Unlike the real System.Management class, this collection has no Count and is not disposable,
    /// so it can only be enumerated.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        internal ManagementObject(params PropertyData[] properties)
        {
            Properties = properties;
        }

        /// <summary>
        /// The real property is a PropertyDataCollection with a by-name indexer, but here it is a
        /// plain sequence, so a caller has to loop and compare Name.
        /// </summary>
        public IEnumerable<PropertyData> Properties { get; }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
