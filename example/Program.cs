using System;
using System.Configuration;
using TeltaTo.Models;
using TeltaTo.Repositories;
using TeltaTo.Utilities;

namespace Example
{
    /// <summary>
    /// Creates an entity in a period, then prints that period's dashboard: id, name, status and
    /// number of units, one line each.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- PERIOD NAME");
                return 1;
            }
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            RLegalEntity repo = new RLegalEntity(new SqlConnectionFactory(connectionString));

            string leId = repo.UpdateLE(new LegalEntity { period_id = args[0], le_name = args[1], updated_by = Environment.UserName });
            Console.WriteLine("Created entity " + leId + " in period " + args[0]);

            foreach (LegalEntity le in repo.GetLEDashboard(args[0]))
            {
                Console.WriteLine(le.le_id + "\t" + le.le_name + "\t" + le.le_status + "\t" + le.hfmsinle);
            }
            return 0;
        }
    }
}
