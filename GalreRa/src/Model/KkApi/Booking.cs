/*
 * Models one booking or inhibition row of the booking server and turns it into something the app
 * can show. Json.NET fills the properties from the mapped JSON names. R, G and B turn the server's
 * hex colour into the 0..1 fractions that IAppointment needs for the month calendar.
 * ToDetailListItem and ToInhibitionDetailListItem build the rows of a detail screen from
 * translated labels. ToJson and toObject carry a booking between screens as a string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using JaldaRa.Model;
using Newtonsoft.Json;

namespace GalreRa.Model.KkApi
{
    public class Booking : IAppointment
    {
        [JsonProperty("booking_id")]
        public string BookingId { get; set; }

        [JsonProperty("event_id")]
        public string EventId { get; set; }

        [JsonProperty("event_title")]
        public string EventTitle { get; set; }

        [JsonProperty("event_note")]
        public string EventNote { get; set; }

        [JsonProperty("booking_note")]
        public string BookingNote { get; set; }

        [JsonProperty("bookingtype")]
        public string Bookingtype { get; set; }

        [JsonProperty("bookingstate")]
        public string Bookingstate { get; set; }

        /// <summary>
        /// "internal" for a booking of an event, "external" for an inhibition.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("starttime")]
        public DateTime Start { get; set; }

        [JsonProperty("endtime")]
        public DateTime End { get; set; }

        /// <summary>
        /// Colour as "#rrggbb", chosen by the server from the colour scheme asked for.
        /// </summary>
        [JsonProperty("color")]
        public string Color { get; set; }

        [JsonProperty("display_subtle")]
        public bool DisplaySubtle { get; set; }

        /// <summary>
        /// Channel offsets 1, 3 and 5 skip the leading '#'. For "#ff8000", R is 255/255 = 1, G is
        /// 0x80 = 128/255 ≈ 0.502, and B is 0.
        /// </summary>
        public float R { get { return ColorChannel(1); } }

        public float G { get { return ColorChannel(3); } }

        public float B { get { return ColorChannel(5); } }

        public string Description
        {
            get { return EventTitle; }
        }

        public string StarttimeFormatted
        {
            get { return Start.ToString("dd.MM.yyyy HH:mm"); }
        }

        public string EndtimeFormatted
        {
            get { return End.ToString("dd.MM.yyyy HH:mm"); }
        }

        private float ColorChannel(int index)
        {
            // A missing colour, or one shorter than "#rrggbb", gives 0 for every channel, which is
            // black, instead of reading past the end of the string.
            if (string.IsNullOrEmpty(Color) || Color.Length < 7)
                return 0f;
            return int.Parse(Color.Substring(index, 2), NumberStyles.HexNumber) / 255f;
        }

        /// <summary>
        /// Booking screen: a translated header, then label/value rows. The note row shows
        /// BookingNote, and the last row shows the event title and leads on to the event. Both of
        /// these rows are clickable.
        /// </summary>
        public List<DetailListItem> ToDetailListItem()
        {
            return new List<DetailListItem>
            {
                new DetailListItem { isSectionHeader = true, Headline = l12n.Strings.Get("booking_details_title") },
                Row("event_title", EventTitle),
                Row("booking_type", Bookingtype),
                Row("booking_state", Bookingstate),
                Row("starttime", StarttimeFormatted),
                Row("endtime", EndtimeFormatted),
                new DetailListItem { Headline = l12n.Strings.Get("note"), Subtitle = BookingNote, IsClickable = true },
                new DetailListItem { Headline = l12n.Strings.Get("event_data"), Subtitle = EventTitle, IsClickable = true }
            };
        }

        /// <summary>
        /// Inhibition screen: the raw Bookingtype is the header, and the note row shows EventNote
        /// rather than BookingNote, because an inhibition has no booking of its own.
        /// </summary>
        public List<DetailListItem> ToInhibitionDetailListItem()
        {
            return new List<DetailListItem>
            {
                new DetailListItem { isSectionHeader = true, Headline = Bookingtype },
                Row("event_title", EventTitle),
                Row("starttime", StarttimeFormatted),
                Row("endtime", EndtimeFormatted),
                new DetailListItem { Headline = l12n.Strings.Get("note"), Subtitle = EventNote, IsClickable = true }
            };
        }

        private static DetailListItem Row(string key, string value)
        {
            return new DetailListItem { Headline = l12n.Strings.Get(key), Subtitle = value };
        }

        /// <summary>
        /// Json.NET also writes the getters without setters, such as R and StarttimeFormatted.
        /// toObject skips them when reading the string back, so they are recomputed from Color,
        /// Start and End.
        /// </summary>
        public static string ToJson(Booking booking)
        {
            return JsonConvert.SerializeObject(booking);
        }

        public static Booking toObject(string json)
        {
            return JsonConvert.DeserializeObject<Booking>(json);
        }
    }
}
