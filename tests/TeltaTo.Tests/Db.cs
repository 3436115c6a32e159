using System;
using System.Configuration;
using MySqlConnector;
using Xunit;

// The tests share one database, and the attribute tests read every row: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TeltaTo.Tests
{
    /// <summary>
    /// Puts in the data that no repository method writes, with parameterised statements.
    /// </summary>
    internal static class Db
    {
        public static string Conn => ConfigurationManager.ConnectionStrings["conn"].ConnectionString;

        public static void Exec(string sql, params object[] values)
        {
            using var conn = new MySqlConnection(Conn);
            conn.Open();
            using var cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            cmd.ExecuteNonQuery();
        }

        /// <summary>A name no other test or run has used.</summary>
        public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        public static string NewPeriod(DateTime endDate)
        {
            string code = Unique("P");
            Exec("INSERT INTO TLET_PERIOD (PERIOD_CODE, DESCRIPTION, ISCURRENT, END_DATE) VALUES (@p0, @p1, 0, @p2)", code, "Period " + code, endDate);
            return code;
        }

        /// <summary>A reporting unit of the period, under a new id.</summary>
        public static int NewUnit(string period, string label, string segment = "SEG")
        {
            int id = Random.Shared.Next(1000, 1000000000);
            Exec("INSERT INTO TLET_HFM (HFM_ID, PERIOD_ID, HFM_LABEL, SEGMENT, ERP) VALUES (@p0, @p1, @p2, @p3, 'SAP')", id, period, label, segment);
            return id;
        }

        /// <summary>Links a workbook to a unit in the period.</summary>
        public static void LinkWorkbook(int hfmId, int workbookId, string period)
        {
            Exec("INSERT INTO TLET_HFM_WORKBOOK (HFM_ID, WORKBOOK_ID, PERIOD_ID) VALUES (@p0, @p1, @p2)", hfmId, workbookId, period);
        }
    }
}
