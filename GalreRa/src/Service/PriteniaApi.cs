/*
 * Wraps the server's REST calls behind one shared instance: login, then loading events, categories
 * and tickets, syncing scans, and reading the server time. Login stores the returned API key in
 * the static Json.ApiKey, which later requests then use. Each call builds a Json request for a
 * path, reads the list response and turns an empty reply with a positive error code into an
 * exception. Ticket loading fetches pages in a loop and raises LoadingProgress with the static
 * totalTicketCount after each page.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.IO;
using GalreRa.Model;
using GalreRa.Model.RxApi;
using GalreRa.Helper;

namespace GalreRa.Service
{
    public class PriteniaApi
    {
        /// <summary>
        /// Static and shared across every GetTickets call, so the progress it reports is a running
        /// total.
        /// </summary>
        public static int totalTicketCount;
        private static readonly PriteniaApi sInstance = new PriteniaApi();
        /// <summary>
        /// Page size for GetTickets, sent as the "limit" parameter.
        /// </summary>
        public static int QueryLimit { get; set; }

        public static PriteniaApi Instance
        {
            get { return sInstance; }
        }

        /// <summary>
        /// Raised once for each non-empty ticket page.
        /// </summary>
        public event ProgressEventHandler LoadingProgress;

        public KeyedList<int, Event> GetEvents()
        {
            RxListResponse<Event> eventList = new Json("1/entry/event/").Get<Event>();
            if (eventList.Data == null || eventList.Data.Count == 0)
            {
                if (eventList.ErrorCode > 0)
                    throw new IOException(string.Format("GetEvents Fehler:\n({0}) {1}: {2}\n", eventList.ErrorCode, eventList.ErrorDescription, eventList.ErrorMessage));
            }
            // The list is keyed by each event's Id.
            var events = new KeyedList<int, Event>(_event => _event.Id);
            events.UpsertRange(eventList.Data);
            return events;
        }

        /// <summary>
        /// An empty reply with no error code is returned unchanged, so the result may be empty or
        /// null.
        /// </summary>
        public List<Category> GetCategories()
        {
            RxListResponse<Category> catList = new Json("1/entry/priceproperty/").Get<Category>();
            if (catList.Data == null || catList.Data.Count == 0)
            {
                if (catList.ErrorCode > 0)
                    throw new IOException(string.Format("GetEvents Fehler:\n({0}) {1}: {2}\n", catList.ErrorCode, catList.ErrorDescription, catList.ErrorMessage));
            }
            return catList.Data;
        }

        /// <summary>
        /// Keeps requesting pages until one comes back empty. A short page does not end the loop,
        /// so 250 tickets with QueryLimit 100 take four requests, pages 0 to 3. Cancellation is
        /// checked only after each request, so a page already requested is still added.
        /// </summary>
        public KeyedList<string, Ticket> GetTickets(int eventId, bool printAtHome, CancellationToken token)
        {
            var tickets = new KeyedList<string, Ticket>(ticket => ticket.TicketCode);
            var getNextChunk = true;
            // The page number sent as "page", starting at 0; the page size is QueryLimit.
            var page = 0;
            do
            {
                // The fixed lastupdate timestamp is escaped because it contains a space and
                // colons.
                var ticketsResponse = new Json(string.Format("1/entry/event/{0}/ticket?lastupdate={1}&printathome={2}&page={3}&limit={4}&valid=0",
                    eventId,
                    Uri.EscapeDataString("2001-01-01 00:00:00"),
                    printAtHome ? "1" : "0",
                    page,
                    QueryLimit)).Get<Ticket>();
                if (ticketsResponse.Data == null || ticketsResponse.Data.Count == 0)
                {
                    if (ticketsResponse.ErrorCode > 0)
                        throw new IOException(string.Format("GetTickets Fehler:\n EventId: {0} - ({1}) {2}: {3}\n", eventId, ticketsResponse.ErrorCode, ticketsResponse.ErrorDescription, ticketsResponse.ErrorMessage));
                    getNextChunk = false;
                }
                else
                {
                    // Adds the number of tickets received, so a short last page counts only its
                    // tickets, e.g. 100 + 100 + 50 for 250 tickets.
                    totalTicketCount += ticketsResponse.Data.Count;
                    OnLoadingProgress(totalTicketCount);
                    tickets.UpsertRange(ticketsResponse.Data);
                }
                page++;
            } while (getNextChunk && !token.IsCancellationRequested);
            return tickets;
        }

        /// <summary>
        /// Event ids are joined with commas, so ids 3 and 7 are sent as "3,7". Only the first
        /// element of the reply's data list is returned.
        /// </summary>
        public SyncResponse Sync(List<Scan> scansToSend, List<int> eventIds, string maxTicketTimestamp, int maxServerIndex)
        {
            var scanResponse = new Json(string.Format("1/entry/sync?serveridx={0}&eventId={1}&lastupdate={2}&valid=0",
                maxServerIndex, string.Join(",", eventIds), Uri.EscapeDataString(maxTicketTimestamp))).Post<Scan, SyncResponse>(scansToSend);
            if (scanResponse.Data == null || scanResponse.Data.Count == 0)
            {
                if (scanResponse.ErrorCode > 0)
                    throw new IOException(string.Format("Sync Fehler:\n ({0}) {1}: {2}\n", scanResponse.ErrorCode, scanResponse.ErrorDescription, scanResponse.ErrorMessage));
                // An empty reply without an error code means nothing changed since the last sync.
                return new SyncResponse { Tickets = new List<Ticket>(), ScanComposites = new List<ScanComposite>() };
            }
            return scanResponse.Data[0];
        }

        /// <summary>
        /// Falls back to the local clock on an empty reply or any non-zero error code.
        /// DateTime.Parse uses the current culture and throws if the time text cannot be parsed.
        /// </summary>
        public DateTime GetServerTime()
        {
            RxListResponse<ServerTime> timeList = new Json("1/system/time").Get<ServerTime>();
            if (timeList.Data != null && timeList.Data.Count > 0 && timeList.ErrorCode == 0)
                return DateTime.Parse(timeList.Data[0].Time);
            return DateTime.Now;
        }

        private void OnLoadingProgress(int number)
        {
            // With no subscribers the event is null, so it is checked before it is raised.
            if (LoadingProgress != null)
                LoadingProgress(this, new ProgressEventHandlerArgs
                    {
                        NumericProgress = number
                    });
        }

        #region Authentication

        public static bool ClientIsAuthenticated { get; set; }

        /// <summary>
        /// Returns true or throws, never false. The key and the flag are cleared first, so a failed
        /// login leaves the client unauthenticated and later requests carry no stale key.
        /// </summary>
        public bool Login(string username, string password)
        {
            ClientIsAuthenticated = false;
            Json.ApiKey = String.Empty;

            var apiKey = new ApiKeyWrapper
            {
                Username = username,
                Password = password,
                Type = 3,
                ApiKey = String.Empty
            };

            var loginResponse = new Json("1/system/apikey")
                .Post<ApiKeyWrapper, ApiKeyWrapper>(new List<ApiKeyWrapper> { apiKey });

            // A reply counts as a success only if its first entry has a non-empty API key.
            var authenticated = loginResponse.Data != null && loginResponse.Data.Count > 0 && !String.IsNullOrEmpty(loginResponse.Data[0].ApiKey);
            if (authenticated)
            {
                Json.ApiKey = loginResponse.Data[0].ApiKey;
                ClientIsAuthenticated = true;
            }
            else
            {
                throw new System.Net.WebException(loginResponse.ErrorCode + ": " + loginResponse.ErrorMessage + "(" + loginResponse.ErrorDescription + ")");
            }

            return ClientIsAuthenticated;
        }

        #endregion
    }

    public class ProgressEventHandlerArgs : EventArgs
    {
        public int NumericProgress { get; set; }
    }

}
