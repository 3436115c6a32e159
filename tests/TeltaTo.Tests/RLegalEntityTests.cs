/*
 * Tests run RLegalEntity against the database named by the "conn" connection string and check each
 * write by reading it back through the same repository. Each test makes its own periods with
 * Db.NewPeriod, so rows left by other tests fall outside the periods it queries. Entities, owners
 * and unit links go in through the helper methods below, while units and workbook links go in
 * through Db directly. Attribute rows are not tied to a period, so every test that adds one
 * removes it again. The report test filters the change rows down to its own period.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using QualeVik.Models;
using TeltaTo.Models;
using TeltaTo.Repositories;
using TeltaTo.Utilities;
using Xunit;

namespace TeltaTo.Tests
{
    public class RLegalEntityTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// repository over the same connection string.
        /// </summary>
        private readonly RLegalEntity repo = new RLegalEntity(new SqlConnectionFactory(Db.Conn));

        /// <summary>
        /// An le_id of 0 asks UpdateLE for a new entity, and these tests expect it to return the
        /// new id; an existing id updates that entity instead.
        /// </summary>
        private LegalEntity Entity(string period, string name, int le_id = 0)
        {
            return new LegalEntity { le_id = le_id, le_name = name, period_id = period, le_status = "A", le_type = "CORP", gaap_type = "IFRS", address1 = "1 Main St", city = "Leeds", country_code = "GB", incorporated_dt = new DateTime(2001, 2, 3), updated_by = "tester" };
        }

        private int NewEntity(string period, string name)
        {
            // UpdateLE returns the id as a string; int.Parse would throw if it came back as "",
            // which happens for an id that does not exist.
            return int.Parse(repo.UpdateLE(Entity(period, name)));
        }

        private void Link(int le_id, int hfm_id, string period)
        {
            // The fixed effective date of 1 Jan 2024 is read back later as "01-Jan-24".
            repo.UpdateLEHFM(new LEHFM { le_id = le_id, hfm_id = hfm_id, period_id = period, effective_dt = new DateTime(2024, 1, 1), comments = "linked", updated_by = "tester" });
        }

        private string Own(int le_id, int parent_id, string period, string share)
        {
            // The share is sent as text; the tests pass it both with a percent sign ("75%") and
            // without one ("10").
            return repo.UpdateLEOwnership(new LEOwnership { le_id = le_id, parent_id = parent_id, period_id = period, ownership = share, comments = "c", effective_dt = new DateTime(2024, 1, 1), updated_by = "tester" });
        }

        [Fact]
        public void UpdateLE_CreatesUpdatesCarriesIntoAnotherPeriod_AndGivesEmptyForAnUnknownId()
        {
            string p1 = Db.NewPeriod(new DateTime(2023, 12, 31));
            string p2 = Db.NewPeriod(new DateTime(2024, 12, 31));
            int id = NewEntity(p1, "Acme");
            // The entity is read back so that the update below can carry the address_id that
            // creation stored.
            LegalEntity created = repo.GetLegalEntityByID(id, p1);

            LegalEntity change = Entity(p1, "Acme Ltd", id);
            change.address_id = created.address_id;
            change.city = "York";
            // For an existing id, UpdateLE returns that same id rather than a new one.
            Assert.Equal(id.ToString(), repo.UpdateLE(change));
            // The same id sent with another period is expected to give the entity a record in p2
            // as well, while p1 keeps "York".
            change.period_id = p2;
            change.city = "Leeds";
            Assert.Equal(id.ToString(), repo.UpdateLE(change));

            LegalEntity updated = repo.GetLegalEntityByID(id, p1);
            Assert.Equal("Acme Ltd", updated.le_name);
            Assert.Equal("York", updated.city);
            // The incorporation date of 3 Feb 2001 comes back formatted as dd-MMM-yy, which gives
            // "03-Feb-01".
            Assert.Equal("03-Feb-01", updated.strincorporated_dt);
            Assert.Equal("Acme Ltd", repo.GetLegalEntityByID(id, p2).le_name);
            Assert.Equal("Leeds", repo.GetLegalEntityByID(id, p2).city);
            // An id that matches no entity, here int.MaxValue, gives "" instead of creating an
            // entity.
            Assert.Equal("", repo.UpdateLE(Entity(p1, "Nobody", int.MaxValue)));
        }

        [Fact]
        public void GetLEDashboard_ListsThePeriodsEntities_WithTheirUnitCount()
        {
            string period = Db.NewPeriod(new DateTime(2024, 12, 31));
            int linked = NewEntity(period, "Linked");
            int alone = NewEntity(period, "Alone");
            Link(linked, Db.NewUnit(period, "U1"), period);

            var dashboard = repo.GetLEDashboard(period);

            // Alone is expected before Linked, although Linked was created first.
            Assert.Equal(new[] { alone, linked }, dashboard.Select(le => le.le_id));
            // hfmsinle counts the units linked to each entity in the period, so it is 0 for Alone
            // and 1 for Linked.
            Assert.Equal(new int?[] { 0, 1 }, dashboard.Select(le => le.hfmsinle));
            Assert.Equal("tester", dashboard[0].updated_by);
            // A period that nobody has used gives an empty list, not null.
            Assert.Empty(repo.GetLEDashboard(Db.Unique("P")));
        }

        [Fact]
        public void GetLegalEntityByID_GivesOwnersUnitsWithTheirWorkbooksAndAttributes()
        {
            string period = Db.NewPeriod(new DateTime(2024, 12, 31));
            int parent = NewEntity(period, "Parent Co");
            int id = NewEntity(period, "Child Co");
            Own(id, parent, period, "75%");
            int unit = Db.NewUnit(period, "UNIT-A");
            int other = Db.NewUnit(period, "UNIT-B");
            Link(id, unit, period);
            Link(id, other, period);
            // The workbook is created through RWorkbook, which returns its id as a string;
            // is_branch comes back later as branch.
            string workbookId = new RWorkbook(new SqlConnectionFactory(Db.Conn)).UpdateWorkbook(new Workbook { workbook_num = "WB-7", is_branch = true, period_id = period });
            Db.LinkWorkbook(unit, int.Parse(workbookId), period);
            // A unique attribute name can be found in dynamicField.configJSON without clashing
            // with rows left by other tests.
            string attribute = Db.Unique("attr");
            repo.AddDynamicField(new DynamicField { configJSON = attribute });

            LegalEntity le = repo.GetLegalEntityByID(id, period);
            // The attribute is removed before the asserts, so a failing assert cannot leave it
            // behind for the test that expects no attributes at all.
            repo.DeleteAttr(new DynamicField { configJSON = attribute });

            Assert.Equal("Child Co", le.le_name);
            // The jurisdiction is filled from the entity's country_code "GB".
            Assert.Equal("GB", le.jurisdiction);
            LEOwnership owner = Assert.Single(le.ownership);
            Assert.Equal(("Parent Co", "75%"), (owner.le_parent_name, owner.ownership));
            // The labels are sorted first, so the check does not depend on the order in which the
            // links come back.
            Assert.Equal(new[] { "UNIT-A", "UNIT-B" }, le.lehfm.OrderBy(h => h.hfm_label).Select(h => h.hfm_label));
            HFMWorkbook workbook = Assert.Single(le.lehfm.Single(h => h.hfm_id == unit).hfmworkbook);
            Assert.Equal(("WB-7", true), (workbook.workbook_num, workbook.branch.Value));
            // A unit without workbooks gets an empty list, not null.
            Assert.Empty(le.lehfm.Single(h => h.hfm_id == other).hfmworkbook);
            Assert.Contains(attribute, le.dynamicField.configJSON);

            // Owners recorded in a period the entity has no record in come back on a blank entity.
            string later = Db.NewPeriod(new DateTime(2025, 12, 31));
            // The share is recorded in a period where the entity itself has no record.
            Own(id, parent, later, "10");
            LegalEntity blank = repo.GetLegalEntityByID(id, later);
            // The returned entity has le_id 0 but still carries the owner, and the stored "10"
            // comes back as "10%".
            Assert.Equal((0, "10%"), (blank.le_id, Assert.Single(blank.ownership).ownership));
        }

        [Fact]
        public void Ownership_IsSavedShownAsPercent_RefusedPast100_AndDeleted()
        {
            string period = Db.NewPeriod(new DateTime(2024, 12, 31));
            int first = NewEntity(period, "First");
            int second = NewEntity(period, "Second");
            int id = NewEntity(period, "Owned");

            // The first owner holds 60 and the second 29, 89 in total.
            string saved = Own(id, first, period, "60%");
            Own(id, second, period, "29");
            // A further 41 from the second owner would take the total past 100: 60 + 41 = 101 if
            // it replaced the 29, or 130 if added to it.
            string refused = Own(id, second, period, "41");

            // A refused share gives a message that names the 100% limit, not the usual result.
            Assert.NotEqual(saved, refused);
            Assert.Contains("100%", refused);
            // The refused share changed nothing, and each share comes back with a percent sign.
            Assert.Equal(new[] { "60%", "29%" }, repo.GetLegalEntityByID(id, period).ownership.Select(o => o.ownership));

            // The owner link is found by entity, parent and period alone; no other fields are
            // needed to delete it.
            repo.DeleteLEOwnership(new LEOwnership { le_id = id, parent_id = first, period_id = period });

            Assert.Equal(second, Assert.Single(repo.GetLegalEntityByID(id, period).ownership).parent_id);
        }

        [Fact]
        public void UpdateLEHFM_LinksAUnit_AndDeleteLEHFMRemovesIt()
        {
            string period = Db.NewPeriod(new DateTime(2024, 12, 31));
            int id = NewEntity(period, "Holder");
            int unit = Db.NewUnit(period, "UNIT-L");

            Link(id, unit, period);
            LEHFM link = Assert.Single(repo.GetLegalEntityByID(id, period).lehfm);
            // The link comes back with the unit's label and with the effective date formatted as
            // dd-MMM-yy.
            Assert.Equal(("UNIT-L", "linked", "01-Jan-24"), (link.hfm_label, link.comments, link.streffective_dt));

            repo.DeleteLEHFM(new LEHFM { le_id = id, hfm_id = unit, period_id = period });
            Assert.Empty(repo.GetLegalEntityByID(id, period).lehfm);
        }

        [Fact]
        public void Attributes_AreAddedListedInOneJsonArray_AndDeleted()
        {
            // No attribute rows exist yet, and GetAttributes returns null rather than an empty
            // array.
            Assert.Null(repo.GetAttributes());
            repo.AddDynamicField(new DynamicField { configJSON = "Tax ID" });
            repo.AddDynamicField(new DynamicField { configJSON = "Auditor" });

            // configJSON holds one JSON array of the names in the order they were added; removing
            // ", " lets the check pass whether or not the array has spaces after its commas.
            Assert.Equal("[\"Tax ID\",\"Auditor\"]", repo.GetAttributes().configJSON.Replace(", ", ","));

            repo.DeleteAttr(new DynamicField { configJSON = "Tax ID" });
            Assert.Equal("[\"Auditor\"]", repo.GetAttributes().configJSON);
            repo.DeleteAttr(new DynamicField { configJSON = "Auditor" });
            // Once the last attribute is deleted, the result is null again, not "[]".
            Assert.Null(repo.GetAttributes());
        }

        [Fact]
        public void GetLETimelineByID_GivesOneEntityPerPeriodBetweenTheDates_WithThatPeriodsOwnersAndUnits()
        {
            string p1 = Db.NewPeriod(new DateTime(2021, 12, 31));
            string p2 = Db.NewPeriod(new DateTime(2022, 12, 31));
            // This period ends in 2030, after the range queried below, so it must not appear.
            string late = Db.NewPeriod(new DateTime(2030, 12, 31));
            int parent = NewEntity(p1, "Parent");
            int id = NewEntity(p1, "Timeline Co");
            LegalEntity next = Entity(p2, "Timeline Co 2", id);
            repo.UpdateLE(next);
            next.period_id = late;
            repo.UpdateLE(next);
            Own(id, parent, p1, "100");
            // The owner is recorded only in p1 and the unit is linked only in p2, so each period's
            // record shows just its own links.
            Link(id, Db.NewUnit(p2, "U-2022"), p2);

            // The range reaches from 1 Jan 2021 to 31 Dec 2022, which covers the end dates of p1
            // (2021-12-31) and p2 (2022-12-31); p2 ends exactly on the upper bound and is expected
            // to count.
            Timeline timeline = repo.GetLETimelineByID(id, new DateTime(2021, 1, 1), new DateTime(2022, 12, 31));

            // One entity comes back per period, ordered with p1 before p2.
            Assert.Equal(new[] { p1, p2 }, timeline.legalentities.Select(le => le.period_id));
            Assert.Equal("100%", Assert.Single(timeline.legalentities[0].ownership).ownership);
            Assert.Empty(timeline.legalentities[0].lehfm);
            Assert.Empty(timeline.legalentities[1].ownership);
            Assert.Equal("U-2022", Assert.Single(timeline.legalentities[1].lehfm).hfm_label);
        }

        [Fact]
        public void GetLEReport_GivesTheUpdatedEntities_AndTheChangeRowsTheUpdatesWrote()
        {
            string period = Db.NewPeriod(new DateTime(2024, 12, 31));
            int parent = NewEntity(period, "Report Parent");
            int id = NewEntity(period, "Report Co");
            LegalEntity change = repo.GetLegalEntityByID(id, period);
            change.le_name = "Report Co Renamed";
            // The entity as read gives its date only as "dd-MMM-yy" text, so the date is parsed
            // back, for example "03-Feb-01" to 3 Feb 2001; the update then keeps the stored date,
            // and the test expects LE_NAME to be the only entity change.
            change.incorporated_dt = DateTime.ParseExact(change.strincorporated_dt, "dd-MMM-yy", CultureInfo.InvariantCulture);
            repo.UpdateLE(change);
            Own(id, parent, period, "40");
            Link(id, Db.NewUnit(period, "U-REP"), period);

            // A window from yesterday to tomorrow covers today's updates whatever the time of day.
            Report report = repo.GetLEReport(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));

            Assert.Contains(report.legalentities, le => le.le_id == id && le.le_name == "Report Co Renamed");
            // Change rows from other tests are dropped by matching this test's period and the new
            // name.
            var rows = report.changelogs.Where(c => c.period_id == period && c.le_name == "Report Co Renamed").ToList();
            // The rows come in the order the three writes were made: the entity, then the
            // ownership, then the unit link.
            Assert.Equal(new[] { "LE", "OWNERSHIP", "HFM" }, rows.Select(c => c.context_id));
            Assert.Equal(("LE_NAME", "Report Co", "Report Co Renamed", id), (rows[0].field_name, rows[0].old_value, rows[0].new_value, rows[0].key_id));
            // The ownership row had no earlier share, so old_value is ""; the new value is the
            // "40" that was sent, with no percent sign, and the key is the parent's id.
            Assert.Equal(("", "40", parent), (rows[1].old_value, rows[1].new_value, rows[1].key_id));
            Assert.Equal("U-REP", rows[2].hfm_name);

            // A row without UPDATED_DT leaves the dates at their defaults.
            DataTable partial = new DataTable();
            // The table has an LE_NAME column but no UPDATED_DT column, so both constructors below
            // must cope with that column being absent.
            partial.Columns.Add("LE_NAME");
            partial.Rows.Add("No Date Co");
            ChangeLog undated = new ChangeLog(partial.Rows[0]);
            Assert.Equal(("No Date Co", null), (undated.le_name, undated.strupdated_dt));
            Assert.Equal(("No Date Co", null), (new LegalEntity(partial.Rows[0]).le_name, new LegalEntity(partial.Rows[0]).updated_dt));
        }
    }
}
