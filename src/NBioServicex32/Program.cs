using System;
using System.ServiceModel;

namespace NBioServicex32
{
    /// <summary>
    /// Hosts NBioSrvx32 at the endpoint set in App.config until Enter is pressed.
    /// </summary>
    internal class Program
    {
        private static void Main()
        {
            using (ServiceHost host = new ServiceHost(typeof(NBioSrvx32)))
            {
                host.Open();
                Console.WriteLine(host.Description.Endpoints[0].Address);
                Console.ReadLine();
            }
        }
    }
}
