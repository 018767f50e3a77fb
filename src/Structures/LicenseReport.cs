/*
 * Report shapes for one client and one year/month period. A LicenseReport holds per-account usage
 * rows and a list of LicenseInfo records. LicenseReportAccount counts documents, pages and
 * licensed operations for one account within a project.
 */
using System.Collections.Generic;

namespace MelbeTor.Structures
{
    public class LicenseReport
    {
        public string ClientName { get; set; }
        public string ClientId { get; set; }
        public string LicenseId { get; set; }
        public System.DateTime CreationDate { get; set; }
        public int PeriodYear { get; set; }
        public int PeriodMonth { get; set; }
        /// <summary>
        /// The constructor creates neither list, so both stay null until assigned.
        /// </summary>
        public List<LicenseReportAccount> Accounts { get; set; }
        public List<Structures.LicenseInfo> Licenses { get; set; }

        public LicenseReport() { }
    }

    public class LicenseReportAccount
    {
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public int AccountId { get; set; }
        public string AccountName { get; set; }
        public int CountLicDoc { get; set; }
        public int CountLicAdv { get; set; }
        public int CountLicAnoPage { get; set; }
        public int CountLicClassPage { get; set; }
        public int CountPage { get; set; }
    }
}
