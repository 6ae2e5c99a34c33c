/*
 * Defines the JSON shapes exchanged for ticket scanning: single scan records, composite scan log
 * entries, tickets with their scan history, and the sync payload bundling tickets and composites.
 * A ScanComposite can be built from a Scan by copying its identifying fields, and it then starts
 * with no server index and no visited areas. Ticket adds client-side state such as IsInside and
 * LastScanned and formats names and scan times for display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Newtonsoft.Json;

namespace GalreRa.Model
{
    public class Scan
    {
        [JsonProperty("eventId")]
        public int EventId { get; set; }

        [JsonProperty("scantime")]
        public string ScanTime { get; set; }

        [JsonProperty("ticketcode")]
        public string TicketCode { get; set; }

        [JsonProperty("action")]
        public string Action { get; set; }

        [JsonProperty("result")]
        public string Result { get; set; }

        [JsonProperty("client")]
        public string Client { get; set; }

        [JsonProperty("checkpoint")]
        public string CheckPoint { get; set; }

        [JsonProperty("area")]
        public string Area { get; set; }

        [JsonProperty("serveridx")]
        public int ServerIdx { get; set; }

        [JsonProperty("clienttype")]
        public int ClientType { get; set; }

        [JsonProperty("clientversion")]
        public string ClientVersion { get; set; }

        /// <summary>
        /// Walks every public property through TypeDescriptor and concatenates "Name = value | "
        /// for each, so the result ends with a trailing separator and null values print as empty.
        /// </summary>
        public override string ToString()
        {
            var result = string.Empty;
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                var name = descriptor.Name;
                var value = descriptor.GetValue(this);
                result += String.Format("{0} = {1} | ", name, value);
            }
            return result;
        }

        /// <summary>
        /// Builds four lines: the scan time; the bracketed client followed by action, result and
        /// server index; then checkpoint and area under the CP and TA labels.
        /// </summary>
        public string ToInfo()
        {
            var info = new StringBuilder();
            info.AppendLine(ScanTime);                              
            info.AppendLine(string.Format("[{0}] {1} {2} {3}", Client, Action, Result, ServerIdx));
            info.AppendLine("CP: " + CheckPoint);
            info.AppendLine("TA: " + Area);
            return info.ToString();
        }
    }

    // PUT body for jsonscanlog
    public class ScanComposite
    {
        [JsonProperty("scantime")]
        public string ScanTime { get; set; }

        [JsonProperty("ticketcode")]
        public string TicketCode { get; set; }

        [JsonProperty("action")]
        public string Action { get; set; }

        [JsonProperty("result")]
        public string Result { get; set; }

        [JsonProperty("client")]
        public string Client { get; set; }

        [JsonProperty("serveridx")]
        public int ServerIdx { get; set; }

        [JsonProperty("visitedAreas")]
        public List<string> VisitedAreas { get; set; }

        /// <summary>
        /// Parses ScanTime on every read, so a null or unparsable ScanTime throws here rather than
        /// during deserialization.
        /// </summary>
        public DateTime ScanTimeParsed
        {
            get { return DateTime.Parse(ScanTime); }
        }

        /// <summary>
        /// With this constructor VisitedAreas stays null unless the JSON supplies it.
        /// </summary>
        public ScanComposite()
        {
        }

        /// <summary>
        /// Copies the time, code, action, result and client of the scan. EventId, CheckPoint, Area,
        /// ClientType and ClientVersion are not carried over, ServerIdx starts at -1 and
        /// VisitedAreas starts as an empty list.
        /// </summary>
        public ScanComposite(Scan scan)
        {
            ScanTime = scan.ScanTime;
            TicketCode = scan.TicketCode;
            Action = scan.Action;
            Result = scan.Result;
            Client = scan.Client;
            ServerIdx = -1;
            VisitedAreas = new List<string>();
        }

        public override string ToString()
        {
            var result = string.Empty;
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(this))
            {
                // A missing or malformed ScanTime shows ScanTimeParsed empty instead of throwing.
                object value;
                try { value = descriptor.GetValue(this); }
                catch (System.Reflection.TargetInvocationException) { value = null; }
                result += String.Format("{0} = {1} | ", descriptor.Name, value);
            }
            return result;
        }
    }

    /// <summary>
    /// Sync payload: tickets under "ticket" and composite scan log entries under "scancomposite".
    /// </summary>
    public class SyncResponse
    {
        [JsonProperty("ticket")]
        public List<Ticket> Tickets { get; set; }

        [JsonProperty("scancomposite")]
        public List<ScanComposite> ScanComposites { get; set; }
    }

    public class Ticket
    {
        public const string TICKET_INSIDE = "_in";

        public const string T_CANCELED = "sto"; // Storno/Chancel/SLC (errCode 210)
        public const string T_WRONG_AREA = "tfe"; // "Team" fehlt (errCode 211)
        public const string T_NOT_FOUND = "tnf"; // not found (errCode 410)
        public const string T_DOUBLE = "tdp"; // Double (errCode 317)
        public const string T_DOUBLE_CRIT = "tdc"; // Double and in scanned out!  (result only)
        public const string T_OK = "tok";
        public const string T_UNKNOWN = "unk"; // unexplained error, must try to sync!
        public const string T_ERR = "err"; // edge case and ultimate error, e.g. bad server format

        [JsonProperty("ticketcode")]
        public string TicketCode { get; set; }

        [JsonProperty("modified")]
        public string Modified { get; set; }

        [JsonProperty("isValid")]
        public bool IsValid { get; set; }

        [JsonProperty("isPermitted")]
        public bool IsPermitted { get; set; }

        [JsonProperty("isDiscount")]
        public bool IsDiscount { get; set; }

        [JsonProperty("eventId")]
        public int EventId { get; set; }

        [JsonProperty("orderId")]
        public int? OrderId { get; set; }

        [JsonProperty("seatcode")]
        public string SeatCode { get; set; }

        [JsonProperty("sectionId")]
        public int? SectionId { get; set; }

        [JsonProperty("sectionname")]
        public string SectionName { get; set; }

        [JsonProperty("row")]
        public string Row { get; set; }

        [JsonProperty("seat")]
        public string Seat { get; set; }

        [JsonProperty("categoryId")]
        public int? CategoryId { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("discountId")]
        public int? DiscountId { get; set; }

        [JsonProperty("discount")]
        public string Discount { get; set; }

        [JsonProperty("company")]
        public string Company { get; set; }

        [JsonProperty("firstname")]
        public string FirstName { get; set; }

        [JsonProperty("lastname")]
        public string LastName { get; set; }

        [JsonProperty("customerId")]
        public int? CustomerId { get; set; }

        [JsonProperty("ordernotice")]
        public string OrderNotice { get; set; }

        [JsonProperty("references")]
        public TicketReferences TicketReferences { get; set; }

        public bool IsInside { get; set; }

        public string LastScanned { get; set; }

        /// <summary>
        /// Picks the display name by which parts are non-blank: neither gives Company, exactly one
        /// gives that one, and both give "Last, First". For example, FirstName X and LastName Y
        /// yield "Y, X".
        /// </summary>
        public string FullName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(FirstName) && string.IsNullOrWhiteSpace(LastName))
                {
                    return Company;
                }
                else if (string.IsNullOrWhiteSpace(FirstName))
                {
                    return LastName;
                }
                else if (string.IsNullOrWhiteSpace(LastName))
                {
                    return FirstName;
                }
                return LastName + ", " + FirstName;
            }
        }

        /// <summary>
        /// Cuts LastScanned at fixed positions, expecting a year-month-day hour:minute layout with
        /// one separator between fields (year at 0-3, month 5-6, day 8-9, hour 11-12, minute
        /// 14-15), so it needs at least 16 characters or Substring throws.
        /// </summary>
        public string FormattedScanTime()
        {
            if (!string.IsNullOrWhiteSpace(LastScanned))
            {
                var year = LastScanned.Substring(0, 4);
                var month = LastScanned.Substring(5, 2);
                var day = LastScanned.Substring(8, 2);
                var hour = LastScanned.Substring(11, 2);
                var minute = LastScanned.Substring(14, 2);

                // Reorders the parts to hour:minute, the localized "clock" word, then
                // day.month.year; without a translation the literal key "clock" appears.
                return hour + ":" + minute + " " + l12n.Strings.Get("clock") + " - " + day + "." + month + "." + year;
            }
            return string.Empty;
        }
    }

    public class TicketReferences
    {
        [JsonProperty("scancomposite")]
        public List<ScanComposite> ScanComposites { get; set; }
    }

    class ServerTime
    {
        public string Time { get; set; }

        public string TimeStamp { get; set; }
    }
}
