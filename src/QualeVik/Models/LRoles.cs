/*
 * Holds one role's code and description, set through the property setters or copied from the CODE
 * and DESCRIPTION columns of a DataRow when those columns exist.
 */
using TeltaTo.Utilities;
using System;
using System.Data;
using System.Linq;

namespace QualeVik.Models
{
    public class LRoles
    {
        public string CODE { get; set; }
        public string DESCRIPTION { get; set; }     
        public LRoles() { }
        /// <summary>
        /// A column missing from the row's table is skipped, so its property stays null.
        /// </summary>
        public LRoles(DataRow dr)
        {
            if (dr.Table.Columns.Contains("CODE")) { try { this.CODE = dr["CODE"].StringNZ(); } catch (Exception ex) { this.CODE = dr["CODE"].StringNZ(); } }
            if (dr.Table.Columns.Contains("DESCRIPTION")) { try { this.DESCRIPTION = dr["DESCRIPTION"].StringNZ(); } catch (Exception ex) { this.DESCRIPTION = dr["DESCRIPTION"].StringNZ(); } }
        }   
    }
}
