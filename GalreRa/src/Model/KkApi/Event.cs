using System.Collections.Generic;
using JaldaRa.Model;
using Newtonsoft.Json;

namespace GalreRa.Model.KkApi
{
    /// <summary>
    /// An event of the booking server, which its bookings belong to.
    /// </summary>
    public class Event
    {
        [JsonProperty("event_id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }

        /// <summary>
        /// Empty when the event has no internal contact person.
        /// </summary>
        [JsonProperty("internal_contact_id")]
        public string InternalContactId { get; set; }

        [JsonProperty("internal_contact_name")]
        public string InternalContactName { get; set; }

        [JsonProperty("external_contact_id")]
        public string ExternalContactId { get; set; }

        [JsonProperty("external_contact_name")]
        public string ExternalContactName { get; set; }

        public List<DetailListItem> ToDetailListItem()
        {
            return new List<DetailListItem>
            {
                new DetailListItem { isSectionHeader = true, Headline = l12n.Strings.Get("event_details_title") },
                new DetailListItem { Headline = l12n.Strings.Get("title"), Subtitle = Title },
                new DetailListItem { Headline = l12n.Strings.Get("note"), Subtitle = Note, IsClickable = true },
                new DetailListItem { Headline = l12n.Strings.Get("internal_contact_name"), Subtitle = InternalContactName, IsClickable = true },
                new DetailListItem { Headline = l12n.Strings.Get("external_contact_name"), Subtitle = ExternalContactName, IsClickable = true },
                new DetailListItem { Headline = l12n.Strings.Get("details"), IsClickable = true, IsSingleRow = true }
            };
        }
    }

    /// <summary>
    /// A detail field of an event, inside a Group of a Tab.
    /// </summary>
    public class Field
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }

        [JsonProperty("download_url")]
        public string DownloadUrl { get; set; }

        [JsonProperty("changed_at")]
        public string ChangedAt { get; set; }

        [JsonProperty("changed_by")]
        public string ChangedBy { get; set; }

        /// <summary>
        /// A field opens its detail screen when it has content or a download link to show.
        /// </summary>
        public bool IsClickable()
        {
            return !string.IsNullOrWhiteSpace(Content) || !string.IsNullOrWhiteSpace(DownloadUrl);
        }
    }
}
