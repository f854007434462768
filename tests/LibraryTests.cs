/*
 * Checks the string, number and time helpers against fixed expected values. Also checks that PCID
 * gives the machine's MachineGuid registry value and HostName gives the machine's name.
 */
using System;
using Library;
using Microsoft.Win32;
using UserPC;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void HelpersGiveValuesCheckedByHand()
        {
            // GetMD5 gives 32 lower-case hex digits.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", "abc".GetMD5());
            // Width 4 pads 255, which is FF, with zeros on the left to 00FF in upper case;
            // HexToDec accepts lower case.
            Assert.Equal("00FF", UIMath.DecToHex(255, 4));
            Assert.Equal(255, UIMath.HexToDec("ff"));
            Assert.Equal("2020-01-02 03:04:05", new TimeStamp(new DateTime(2020, 1, 2, 3, 4, 5)).ToString());
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), new TimeStamp("2020-01-02 03:04:05").AsDate());
            // Seven characters split in threes give abc and def; the leftover g is dropped.
            Assert.Equal(new[] { "abc", "def" }, "abcdefg".Split(3));
        }

        [Fact]
        public void PCIDIsTheMachineGuidAndHostNameThisMachinesName()
        {
            // Writing under HKLM needs rights to do so. A fresh GUID is put in place so a match
            // can't come from the value already there.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Cryptography"))
            {
                object old = key.GetValue("MachineGuid");
                string guid = Guid.NewGuid().ToString();
                key.SetValue("MachineGuid", guid);
                try
                {
                    Assert.Equal(guid, new PCID().ToString());
                }
                finally
                {
                    // This runs in finally so the machine's own value comes back, or the value is
                    // removed if there was none, even when the assert fails.
                    if (old == null)
                        key.DeleteValue("MachineGuid");
                    else
                        key.SetValue("MachineGuid", old);
                }
            }
            // Compared ignoring case, since the two names can differ in letter case.
            Assert.Equal(Environment.MachineName, new HostName().ToString(), ignoreCase: true);
        }
    }
}
