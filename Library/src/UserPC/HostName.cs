using System;
using System.Net;

namespace UserPC
{
    /// <summary>
    /// Nazwa komputera w sieci
    /// </summary>
    public class HostName
    {
        public override String ToString()
        {
            return Dns.GetHostName();
        }
    }
}
