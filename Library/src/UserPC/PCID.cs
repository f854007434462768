using System;

namespace UserPC
{
    /// <summary>
    /// Identyfikator komputera: MachineGuid z rejestru
    /// </summary>
    public class PCID
    {
        public override String ToString()
        {
            return Rejestr.Read(@"SOFTWARE\Microsoft\Cryptography", "MachineGuid");
        }
    }
}
