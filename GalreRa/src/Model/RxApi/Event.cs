/*
 * Models one event as read from JSON, keeping start and end date and time as separate strings and
 * parsing them on demand with DateTime.Parse under the current culture. StartTimeAsObject joins
 * the two start strings and caches the parsed value. The formatting methods parse afresh on every
 * call and render day.month.year dates, with an "Uhr" suffix on times.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

// ReSharper disable once CheckNamespace
namespace GalreRa.Model.RxApi
{
    public class Event
    {
        private DateTime? startTimeAsObject;

        /// <summary>
        /// Initialized so an event whose JSON lacks a references object still has an empty Section
        /// list.
        /// </summary>
        [JsonProperty("references")]
        public EventReferences EventReferences = new EventReferences();

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("modified")]
        public string Modified { get; set; }

        [JsonProperty("organizerId")]
        public int OrganizerId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
        
        [JsonProperty("startdate")]
        public string StartDate { get; set; }

        [JsonProperty("starttime")]
        public string StartTime { get; set; }

        [JsonProperty("enddate")]
        public string EndDate { get; set; }

        [JsonProperty("endtime")]
        public string EndTime { get; set; }

        [JsonProperty("genreId")]
        public int GenreId { get; set; }

        [JsonProperty("eventgroupId")]
        public int EventGroupId { get; set; }

        [JsonProperty("ticketnumber")]
        public int TicketNumber { get; set; }

        [JsonProperty("imageUrl")]
        public string ImageUrl { get; set; }

        public bool Synced { get; set; }

        public bool Selected { get; set; }

        public bool PersistedLocally { get; set; }

        public int InCount { get; set; }

        public int OutCount { get; set; }

        public DateTime StartTimeAsObject
        {
            get
            {
                // The first read parses StartDate and StartTime joined by a space and stores the
                // value; later reads return the cached value even if either string has changed
                // since.
                return (DateTime)(startTimeAsObject = startTimeAsObject ?? DateTime.Parse(StartDate + " " + StartTime));
            }
        }

        /// <summary>
        /// An empty StartDate yields an empty string. A start time of exactly midnight counts as no
        /// time, so "00:00:00" gives only the date, while "19:30:00" appends " / 19:30 Uhr".
        /// </summary>
        public string GetTimeString()
        {
            if(string.IsNullOrEmpty(StartDate))
            {
                return string.Empty;
            }
            var parsedStartTime = DateTime.Parse(StartTime);
            var hideTime = parsedStartTime.Hour == 0 && parsedStartTime.Minute == 0 && parsedStartTime.Second == 0;
            var dateString = DateTime.Parse(StartDate).ToString("dd.MM.yyyy");
            var timeSuffix = hideTime ? string.Empty : " / " + DateTime.Parse(StartTime).ToString("HH:mm") + " Uhr";
            return dateString + timeSuffix;
        }

        /// <summary>
        /// Same midnight rule as GetTimeString, but returns only the time part, so a midnight start
        /// yields an empty string.
        /// </summary>
        public string GetTimeAsString()
        {
            if (string.IsNullOrEmpty(StartDate))
            {
                return string.Empty;
            }
            var parsedStartTime = DateTime.Parse(StartTime);
            var hideTime = parsedStartTime.Hour == 0 && parsedStartTime.Minute == 0 && parsedStartTime.Second == 0;
            return hideTime ? string.Empty : DateTime.Parse(StartTime).ToString("HH:mm") + " Uhr";
        }

        /// <summary>
        /// Uses d.M.yyyy, so single-digit days and months have no leading zero.
        /// </summary>
        public string GetDateAsString()
        {
            return DateTime.Parse(StartDate).ToString("d.M.yyyy");
        }
    }

    
    public class EventReferences
    {
        [JsonProperty("section")]
        public List<Block> Section = new List<Block>();
    }
}
