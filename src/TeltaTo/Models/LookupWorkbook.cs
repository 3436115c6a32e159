/*
 * Id and display pair for a workbook lookup list; workbook_name is filled from the WORKBOOK_NUM
 * column, and both columns must exist in the row.
 */
using TeltaTo.Utilities;
using System.Data;

namespace TeltaTo.Models
{
    public class LookupWorkbook
    {
        public string workbook_id { get; set; }
        public string workbook_name { get; set; }

        public LookupWorkbook()
        {

        }

        public LookupWorkbook(DataRow dr)
        {
            workbook_id = DataTypesUtilities.StringNZ(dr["WORKBOOK_ID"]);
            workbook_name = DataTypesUtilities.StringNZ(dr["WORKBOOK_NUM"]);
        }
    }
}
