/*
 * Tests check the lookup lists that RLookups builds, using data that each test creates in its own
 * periods. Entities and workbooks are created through their repositories, and code-list rows and
 * units are inserted through Db. The filter lists are checked to exclude whatever is already
 * linked, and the cross-period lists are checked to show each id once even when that id exists in
 * two periods.
 */
using System;
using System.Linq;
using QualeVik.Models;
using TeltaTo.Models;
using TeltaTo.Repositories;
using TeltaTo.Utilities;
using Xunit;

namespace TeltaTo.Tests
{
    public class RLookupsTests
    {
        private readonly RLookups repo = new RLookups(new SqlConnectionFactory(Db.Conn));
        private readonly RLegalEntity entities = new RLegalEntity(new SqlConnectionFactory(Db.Conn));
        /// <summary>
        /// The entities and workbooks repositories only create the data that the lookups are
        /// checked against.
        /// </summary>
        private readonly RWorkbook workbooks = new RWorkbook(new SqlConnectionFactory(Db.Conn));

        private int NewEntity(string period, string name, int le_id = 0)
        {
            // The country code "GB" is what GetHierarchyLELookups is expected to return as the
            // entity's jurisdiction.
            return int.Parse(entities.UpdateLE(new LegalEntity { le_id = le_id, le_name = name, period_id = period, country_code = "GB", updated_by = "tester" }));
        }

        private int NewWorkbook(string period, string num, int workbook_id = 0)
        {
            // A workbook_id of 0 creates a new workbook; passing an existing id with another
            // period puts that same workbook into the other period.
            return int.Parse(workbooks.UpdateWorkbook(new Workbook { workbook_id = workbook_id, workbook_num = num, period_id = period, updated_by = "tester" }));
        }

        /// <summary>A code of a code list, under a new code; gives the code.</summary>
        private static string NewCode(string table, string codeColumn, string textColumn, string text)
        {
            // Db.Unique gives "C" plus 10 hex digits; keeping 8 characters leaves "C" and 7 hex
            // digits, which is 16^7 = 268,435,456 possible codes.
            string code = Db.Unique("C").Substring(0, 8);
            // Table and column names cannot be bound as parameters, so they are joined into the
            // SQL text, and only the code and the text go in as @p0 and @p1.
            Db.Exec("INSERT INTO " + table + " (" + codeColumn + ", " + textColumn + ") VALUES (@p0, @p1)", code, text);
            return code;
        }

        [Fact]
        public void GetAllPeriods_GivesAllPeriods_OrOnlyThoseOfAnEntityOrAUnit()
        {
            string p1 = Db.NewPeriod(new DateTime(2019, 12, 31));
            string p2 = Db.NewPeriod(new DateTime(2020, 12, 31));
            int le = NewEntity(p1, "Period Co");
            int unit = Db.NewUnit(p2, "U-P");

            // With both filters null, every period is listed; is_current is false because
            // Db.NewPeriod inserts ISCURRENT as 0.
            Assert.Contains(repo.GetAllPeriods(null, null), p => p.code == p2 && p.description == "Period " + p2 && p.is_current == false);
            // Filtering by entity gives only p1, the period the entity was created in; filtering
            // by unit gives only p2, the period the unit was inserted in.
            Assert.Equal(new[] { p1 }, repo.GetAllPeriods(le, null).Select(p => p.code));
            Assert.Equal(new[] { p2 }, repo.GetAllPeriods(null, unit).Select(p => p.code));
        }

        [Fact]
        public void GetAdvancedFilter_GivesTheCodeListsAndEachUnitAndWorkbookOnce()
        {
            string status = NewCode("TLET_LE_STATUS", "LE_STATUS_CODE", "DESCRIPTION", "Active");
            string type = NewCode("TLET_LE_TYPE", "LE_TYPE_CODE", "DESCRIPTION", "Corporation");
            string gaap = NewCode("TLET_GAAP_TYPE", "GAAP_TYPE_CODE", "DESCRIPTION", "IFRS");
            string country = NewCode("TLET_JURISDICTION", "COUNTRY_CODE", "DESCRIPTION", "Ruritania");
            string segment = NewCode("TLET_SEGMENT", "SEGMENT_CODE", "DESCRIPTION", "Retail");
            string p1 = Db.NewPeriod(new DateTime(2024, 12, 31));
            string p2 = Db.NewPeriod(new DateTime(2025, 12, 31));
            int unit = Db.NewUnit(p1, "U-F");
            // The unit's id is added again in a second period, so a list of distinct units must
            // still show it only once.
            Db.Exec("INSERT INTO TLET_HFM (HFM_ID, PERIOD_ID, HFM_LABEL) VALUES (@p0, @p1, 'U-F')", unit, p2);
            int workbook = NewWorkbook(p1, "WB-F");
            NewWorkbook(p2, "WB-F", workbook);

            DashboardLookup lookup = repo.GetAdvancedFilter();

            Assert.Contains(lookup.lestatuses, s => s.le_status_code == status && s.description == "Active");
            Assert.Contains(lookup.letypes, t => t.le_type_code == type);
            Assert.Contains(lookup.gaaptypes, g => g.gaap_type_code == gaap);
            Assert.Contains(lookup.jurisdictions, j => j.country_code == country && j.description == "Ruritania");
            Assert.Contains(lookup.segments, s => s.segment_code == segment);
            Assert.Single(lookup.lookuphfms, h => h.hfm_id == unit.ToString() && h.hfm_label == "U-F");
            // The workbook exists in both periods under one id, and it is expected to appear once.
            Assert.Single(lookup.lookupworkbooks, w => w.workbook_id == workbook.ToString() && w.workbook_name == "WB-F");
        }

        [Fact]
        public void GetLELookups_OffersOnlyNewOwnersAndUnlinkedUnits()
        {
            string region = NewCode("TLET_REGION", "REGION_CODE", "REGION_NAME", "EMEA");
            int role = Random.Shared.Next(1000, int.MaxValue);
            Db.Exec("INSERT INTO TLET_ROLE (CODE, DESCRIPTION) VALUES (@p0, 'Editor')", role);
            string email = Db.Unique("u") + "@example.com";
            // The user is registered with the new role, so the users list can show the email
            // together with the role description "Editor".
            new RUser(new SqlConnectionFactory(Db.Conn)).RegisterUser(new RegisterUser { FNAME = "Lu", EMAIL = email, PASSWORD = "pw", ROLEID = role.ToString() });
            string period = Db.NewPeriod(new DateTime(2024, 12, 31));
            int id = NewEntity(period, "Subject");
            int owner = NewEntity(period, "Owner");
            int candidate = NewEntity(period, "Candidate");
            // Owner already holds a share in Subject.
            entities.UpdateLEOwnership(new LEOwnership { le_id = id, parent_id = owner, period_id = period, ownership = "50", updated_by = "tester" });
            int linked = Db.NewUnit(period, "U-LINKED");
            int free = Db.NewUnit(period, "U-FREE");
            // The linked unit belongs to Owner, not to Subject, yet it is still expected to be
            // left out of the unlinked units.
            entities.UpdateLEHFM(new LEHFM { le_id = owner, hfm_id = linked, period_id = period, updated_by = "tester" });

            LELookup lookup = repo.GetLELookups(id, period);

            // Subject cannot be offered as its own owner, and Owner already holds a share, so only
            // Candidate remains; the ids come back as strings.
            Assert.Equal(new[] { candidate.ToString() }, lookup.unmappedowners.Select(o => o.LE_ID));
            Assert.Equal(new[] { free.ToString() }, lookup.unmappedhfms.Select(h => h.hfm_id));
            Assert.Contains(lookup.regions, r => r.region_code == region && r.region_name == "EMEA");
            Assert.Contains(lookup.users, u => u.user_name == email && u.description == "Editor");
        }

        [Fact]
        public void GetHFMLookups_OffersTheWorkbooksNotYetLinkedToTheUnit()
        {
            string segment = NewCode("TLET_SEGMENT", "SEGMENT_CODE", "DESCRIPTION", "Energy");
            string period = Db.NewPeriod(new DateTime(2024, 12, 31));
            int unit = Db.NewUnit(period, "U-W");
            int linked = NewWorkbook(period, "WB-LINKED");
            int free = NewWorkbook(period, "WB-FREE");
            // Only the linked workbook is tied to the unit, so only the free one should be
            // offered.
            Db.LinkWorkbook(unit, linked, period);

            HFMLookup lookup = repo.GetHFMLookups(unit, period);

            Assert.Equal(new[] { free.ToString() }, lookup.workbooks.Select(w => w.workbook_id));
            Assert.Contains(lookup.segments, s => s.segment_code == segment);
        }

        [Fact]
        public void GetWorkbookLookups_GivesTheJurisdictions()
        {
            string country = NewCode("TLET_JURISDICTION", "COUNTRY_CODE", "DESCRIPTION", "Freedonia");

            Assert.Contains(repo.GetWorkbookLookups().jurisdictions, j => j.country_code == country && j.description == "Freedonia");
        }

        [Fact]
        public void GetTimelineLookup_GivesPeriodsAndEachEntityAndUnitOnce()
        {
            string p1 = Db.NewPeriod(new DateTime(2024, 12, 31));
            string p2 = Db.NewPeriod(new DateTime(2025, 12, 31));
            int id = NewEntity(p1, "Twice Co");
            // The same entity id is given a record in p2, and the timeline lookup is still
            // expected to list it once.
            NewEntity(p2, "Twice Co", id);
            int unit = Db.NewUnit(p1, "U-T");
            Db.Exec("INSERT INTO TLET_HFM (HFM_ID, PERIOD_ID, HFM_LABEL) VALUES (@p0, @p1, 'U-T')", unit, p2);

            TimelineLookup lookup = repo.GetTimelineLookup();

            Assert.Contains(lookup.periods, p => p.code == p2);
            Assert.Single(lookup.legalentities, le => le.LE_ID == id.ToString() && le.LE_Name == "Twice Co");
            Assert.Single(lookup.hfms, h => h.hfm_id == unit.ToString());
        }

        [Fact]
        public void GetHierarchyLELookups_GivesThePeriodsEntitiesAndTheirJurisdictions()
        {
            string period = Db.NewPeriod(new DateTime(2024, 12, 31));
            int id = NewEntity(period, "Hierarchy Co");

            HierarchyLookup lookup = repo.GetHierarchyLELookups(period);

            Assert.Equal(new[] { ("Hierarchy Co", id.ToString()) }, lookup.legalentities.Select(le => (le.LE_Name, le.LE_ID)));
            // Each entity in the period comes back paired with its country code.
            Assert.Equal(new[] { (id.ToString(), "GB") }, lookup.jurisdictions.Select(j => (j.LE_ID, j.Jurisdiction)));
        }
    }
}
