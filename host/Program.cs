using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace IposWebService.Host
{
    /// <summary>
    /// Self-host in place of IIS: opens one ServiceHost per service class with the endpoints of
    /// App.config and stays up until Enter.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var hosts = new List<ServiceHost>();
            foreach (var dienst in new[] { typeof(ArtikelService), typeof(BildService), typeof(BenutzerService), typeof(ManuelleArtikelExportService), typeof(LieferantenService) })
            {
                var host = new ServiceHost(dienst);
                host.Open();
                hosts.Add(host);
                foreach (var endpunkt in host.Description.Endpoints)
                {
                    Console.WriteLine("{0}: {1}", dienst.Name, endpunkt.Address);
                }
            }

            Console.WriteLine("Bereit. Enter beendet.");
            Console.ReadLine();
            hosts.ForEach(h => h.Close());
        }
    }
}
