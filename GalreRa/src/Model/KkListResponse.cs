/*
 * Json.NET shapes for booking server replies: the generic reply envelope, the login result holding
 * the API key, and the calendar list with the flag that marks the default calendar.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GalreRa.Model.KkApi
{
    /// <summary>
    /// Envelope of every booking server reply.
    /// </summary>
    public class KkListResponse<T>
    {
        [JsonProperty("success")]
        public bool Success { get; set; }

        /// <summary>
        /// Data is a list even when the reply carries a single object, such as the one
        /// LoginResponse.
        /// </summary>
        [JsonProperty("data")]
        public List<T> Data { get; set; }

        [JsonProperty("error_message")]
        public string ErrorMessage { get; set; }
    }

    public class LoginResponse
    {
        [JsonProperty("api_key")]
        public string ApiKey { get; set; }
    }

    public class EventtypesAndCalendars
    {
        [JsonProperty("calendars")]
        public List<Calendar> Calendars { get; set; }
    }

    public class Calendar
    {
        [JsonProperty("calendar_id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("default")]
        public bool Default { get; set; }
    }
}
