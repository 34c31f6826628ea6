/*
 * Declares native memory and storage queries from CoreDll.dll and the sequential-layout classes
 * they fill. The classes are reference types, so passing one by value hands the native call a
 * pointer to its fields. TestProc queries the memory division and then the global status, and it
 * discards every result; GetStoreInformation is declared but not called here.
 */
using System;
using System.Runtime.InteropServices;

namespace CommonDLL
{
    public class MemoryStatus
    {
        [DllImport("CoreDll.dll")]
        public extern static void GlobalMemoryStatus(MEMORYSTATUS lpBuffer);

        [DllImport("CoreDll.dll")]
        public extern static int GetSystemMemoryDivision(ref uint lpdwStorePages, ref uint lpdwRamPages, ref uint lpdwPageSize);

        [DllImport("CoreDll.dll")]
        public extern static void GetStoreInformation(STORE_INFORMATION lpBuffer);

        public static void TestProc()
        {
            uint dwStorePages = 0;
            uint dwRamPages = 0;
            uint dwpPageSize = 0;
            // The three counters start at zero because ref arguments must be definitely assigned;
            // the int return value is ignored.
            GetSystemMemoryDivision(ref dwStorePages, ref dwRamPages, ref dwpPageSize);
            MEMORYSTATUS Memory = new MEMORYSTATUS();
            GlobalMemoryStatus(Memory);
        }
        
        [StructLayout(LayoutKind.Sequential)]
        public class MEMORYSTATUS
        {
            // Memory information structure.
            public uint dwLength;
            public uint dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;

            public MEMORYSTATUS()
            {
                // Retrieves the size of the  MEMORYSTATUS object in bytes. 
                dwLength = (uint)Marshal.SizeOf(this);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public class STORE_INFORMATION
        {
            // Storage information structure.
            public uint dwStoreSize;
            public uint dwFreeSize;
        }
    }
}
