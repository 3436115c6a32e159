/*
 * Integration tests that run the workbook and mapping repositories against a live database and
 * check what their queries return. Each test creates a fresh period through Db.NewPeriod and adds
 * only its own rows under it. Exact counts and orderings therefore hold only for that period's
 * data. Workbook saves go through UpdateWorkbook, which hands back the row id as a string.
 */
using System;
using System.Linq;
using TeltaTo.Models;
using TeltaTo.Repositories;
using TeltaTo.Utilities;
using Xunit;

namespace TeltaTo.Tests
{
    public class RWorkbookTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own repository.
        /// </summary>
        private readonly RWorkbook repo = new RWorkbook(new SqlConnectionFactory(Db.Conn));

        [Fact]
        public void UpdateWorkbook_CreatesUpdates_AndGivesEmptyForAnUnknownId()
        {
            string period = Db.NewPeriod(new DateTime(2024, 12, 31));
            // INSERT IGNORE lets reruns pass when 'FR' already exists, and the dashboard needs
            // this row to supply the 'France' description.
            Db.Exec("INSERT IGNORE INTO TLET_JURISDICTION (COUNTRY_CODE, DESCRIPTION) VALUES ('FR', 'France')");
            Workbook workbook = new Workbook { workbook_num = "WB-1", is_branch = false, period_id = period, updated_by = "tester" };

            // A new Workbook has workbook_id 0, so this call inserts and returns the new id; the
            // later call with that id updates the same row and returns the id again.
            workbook.workbook_id = int.Parse(repo.UpdateWorkbook(workbook));
            workbook.workbook_num = "WB-1A";
            workbook.is_branch = true;
            workbook.branch_jur_iso = "FR";
            Assert.Equal(workbook.workbook_id.ToString(), repo.UpdateWorkbook(workbook));

            Workbook stored = Assert.Single(repo.GetWorkbookDashboard(period));
            // is_branch true is shown as "Yes", and the description is read from the jurisdiction
            // row for branch_jur_iso.
            Assert.Equal(("WB-1A", "Yes", "FR", "France"), (stored.workbook_num, stored.branch, stored.branch_jur_iso, stored.branch_jur_iso_description));
            workbook.workbook_id = int.MaxValue;
            // Saving with an id that matches no row returns an empty string rather than throwing.
            Assert.Equal("", repo.UpdateWorkbook(workbook));
        }

        [Fact]
        public void GetWorkbookDashboard_ListsThePeriodsWorkbooks_AndThrowsForAPeriodWithNone()
        {
            string period = Db.NewPeriod(new DateTime(2024, 12, 31));
            repo.UpdateWorkbook(new Workbook { workbook_num = "WB-B", period_id = period, comments = "second", updated_by = "tester" });
            repo.UpdateWorkbook(new Workbook { workbook_num = "WB-A", period_id = period, updated_by = "tester" });

            var dashboard = repo.GetWorkbookDashboard(period);

            // The rows are saved as WB-B then WB-A but come back sorted by workbook number.
            Assert.Equal(new[] { "WB-A", "WB-B" }, dashboard.Select(w => w.workbook_num));
            // is_branch was never set, so its default false is shown as "No".
            Assert.Equal(("second", "tester", "No"), (dashboard[1].comments, dashboard[1].updated_by, dashboard[1].branch));
            // A period that has no workbooks throws, rather than returning an empty list.
            var error = Assert.Throws<ArgumentException>(() => repo.GetWorkbookDashboard(Db.Unique("P")));
            Assert.Equal("NO WORKBOOK INFORMATION", error.Message);
        }
    }

    public class RMappingDashboardTests
    {
        [Fact]
        public void GetMappingDashboard_GivesThePeriodsLinks_AndEachFilterNarrowsThem()
        {
            var factory = new SqlConnectionFactory(Db.Conn);
            var entities = new RLegalEntity(factory);
            var workbooks = new RWorkbook(factory);
            string period = Db.NewPeriod(new DateTime(2024, 12, 31));
            int gb = int.Parse(entities.UpdateLE(new LegalEntity { le_name = "GB Co", le_status = "A", country_code = "GB", period_id = period, updated_by = "t" }));
            int fr = int.Parse(entities.UpdateLE(new LegalEntity { le_name = "FR Co", le_status = "I", country_code = "FR", period_id = period, updated_by = "t" }));
            int unitGb = Db.NewUnit(period, "U-GB", "RET");
            int unitFr = Db.NewUnit(period, "U-FR", "ENE");
            entities.UpdateLEHFM(new LEHFM { le_id = gb, hfm_id = unitGb, period_id = period, updated_by = "t" });
            entities.UpdateLEHFM(new LEHFM { le_id = fr, hfm_id = unitFr, period_id = period, updated_by = "t" });
            // These workbooks have no updated_by, so the mapping query doesn't depend on it.
            int wbBranch = int.Parse(workbooks.UpdateWorkbook(new Workbook { workbook_num = "WB-BR", is_branch = true, period_id = period }));
            int wbPlain = int.Parse(workbooks.UpdateWorkbook(new Workbook { workbook_num = "WB-PL", period_id = period }));
            // There are three links: GB to both workbooks and FR to the plain one.
            Db.LinkWorkbook(unitGb, wbBranch, period);
            Db.LinkWorkbook(unitGb, wbPlain, period);
            Db.LinkWorkbook(unitFr, wbPlain, period);
            RMappingDashboard repo = new RMappingDashboard(factory);

            // The six filters are null here, so every link in the period is returned.
            var all = repo.GetMappingDashboard(null, null, null, null, null, null, period);

            // Rows are ordered by entity name and then by workbook number.
            Assert.Equal(new[] { "FR Co U-FR WB-PL No", "GB Co U-GB WB-BR Yes", "GB Co U-GB WB-PL No" },
                all.Select(m => m.le_name + " " + m.hfm_label + " " + m.workbook_num + " " + m.branch));
            Assert.Equal(new[] { "WB-BR", "WB-PL" }, repo.GetMappingDashboard("GB", null, null, null, null, null, period).Select(m => m.workbook_num));
            Assert.Equal(new[] { fr }, repo.GetMappingDashboard(null, "I", null, null, null, null, period).Select(m => m.le_id));
            // The third filter matches the code that Db.NewUnit was given for each unit.
            Assert.Equal(new[] { unitFr }, repo.GetMappingDashboard(null, null, "ENE", null, null, null, period).Select(m => m.hfm_id));
            Assert.Equal(new[] { wbBranch }, repo.GetMappingDashboard(null, null, null, "Yes", null, null, period).Select(m => m.workbook_id));
            Assert.Equal(2, repo.GetMappingDashboard(null, null, null, "No", null, null, period).Count);
            Assert.Equal(2, repo.GetMappingDashboard(null, null, null, null, unitGb, null, period).Count);
            // wbPlain is linked through both units, so both entities appear.
            Assert.Equal(new[] { "FR Co", "GB Co" }, repo.GetMappingDashboard(null, null, null, null, null, wbPlain, period).Select(m => m.le_name));
        }
    }
}
