/*
 * Holds one allocation record deserialized from JSON by Newtonsoft, with properties mapped from
 * the snake_case fields. Start and end times arrive as strings and are parsed lazily into cached
 * DateTime values. Those values feed the formatted text and the label/value list built for
 * display. NumResources stays a string as received.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GalreRa.Model.KkApi
{
    public class Allocation
    {
        [JsonProperty("allocation_id")]
        public string Id { get; set; }

        [JsonProperty("booking_id")]
        public string BookingId { get; set; }

        [JsonProperty("resource_id")]
        public string ResourceId { get; set; }

        [JsonProperty("resource_name")]
        public string ResourceName { get; set; }

        [JsonProperty("resource_type")]
        public string ResourceType { get; set; }

        [JsonProperty("num_resources")]
        public string NumResources { get; set; }

        [JsonProperty("equal_bookingtimes")]
        public bool EqualBookingtimes { get; set; }

        [JsonProperty("starttime")]
        public string Starttime { get; set; }

        /// <summary>
        /// Holds the parsed start time after the first access.
        /// </summary>
        private DateTime? mStarttimeAsObject;
        public DateTime? StarttimeAsObject
        {
            get
            {
                if (Starttime == null)
                {
                    return null;
                }

                // Once cached, this value is returned even if Starttime has since been set to
                // another non-null string.
                if (mStarttimeAsObject != null)
                {
                    return mStarttimeAsObject;
                }

                else
                {
                    // DateTime.Parse follows the current culture and throws FormatException on
                    // text it cannot read.
                    return mStarttimeAsObject = DateTime.Parse(Starttime);
                }
            }
        }

        public string StarttimeFormatted
        {
            // Shows day.month.year with 24-hour time and seconds, or "-.-" when no start time was
            // received.
            get { return StarttimeAsObject != null ? StarttimeAsObject.Value.ToString("dd.MM.yyyy HH:mm:ss") : "-.-"; }
        }

        [JsonProperty("endtime")]
        public string Endtime { get; set; }

        private DateTime? mEndtimeAsObject;
        public DateTime? EndtimeAsObject
        {
            get
            {
                if (Endtime == null)
                {
                    return null;
                }

                if (mEndtimeAsObject != null)
                {
                    return mEndtimeAsObject;
                }

                else
                {
                    // Same lazy parse and caching rule as the start time.
                    return mEndtimeAsObject = DateTime.Parse(Endtime);
                }
            }
        }

        public string EndtimeFormatted
        {
            // Uses the same format and placeholder as the start time.
            get { return EndtimeAsObject != null ? EndtimeAsObject.Value.ToString("dd.MM.yyyy HH:mm:ss") : "-.-"; }
        }

        [JsonProperty("alloc_type")]
        public string AllocType { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }

        public List<KeyValuePair<string, string>> ToKeyValuePairs()
        {
            // Labels are localized through the keys shown. Times use the formatted strings, so
            // missing ones show "-.-", and EqualBookingtimes becomes "True" or "False". AllocType
            // is not among the ten pairs.
            return new List<KeyValuePair<string, string>> {
                new KeyValuePair<string, string>(l12n.Strings.Get("id"), Id),
                new KeyValuePair<string, string>(l12n.Strings.Get("booking_id"), BookingId),
                new KeyValuePair<string, string>(l12n.Strings.Get("resource_id"), ResourceId),
                new KeyValuePair<string, string>(l12n.Strings.Get("resource_name"), ResourceName),
                new KeyValuePair<string, string>(l12n.Strings.Get("resource_type"), ResourceType),
                new KeyValuePair<string, string>(l12n.Strings.Get("num_resources"), NumResources),
                new KeyValuePair<string, string>(l12n.Strings.Get("equal_bookingtimes"), EqualBookingtimes.ToString()),
                new KeyValuePair<string, string>(l12n.Strings.Get("starttime"), StarttimeFormatted),
                new KeyValuePair<string, string>(l12n.Strings.Get("endtime"), EndtimeFormatted),
                new KeyValuePair<string, string>(l12n.Strings.Get("note"), Note)
            };
        }
    }
}
