/*
 * Generic JSON envelope pairing error fields and paging counters with a typed Data list; Json.cs
 * both deserializes list responses into it and wraps POST bodies in it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GalreRa.Model
{
    // A universal RxListResponse class
    public class RxListResponse<T>
    {
        [JsonProperty("errorCode")]
        public int ErrorCode { get; set; }

        [JsonProperty("errorDescription")]
        public string ErrorDescription { get; set; }

        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }

        [JsonProperty("page")]
        public int Page { get; set; }

        [JsonProperty("limit")]
        public int Limit { get; set; }

        [JsonProperty("maxlimit")]
        public int MaxLimit { get; set; }

        /// <summary>
        /// Nullable so a response without totalitems stays null instead of reading as zero.
        /// </summary>
        [JsonProperty("totalitems")]
        public int? TotalItems { get; set; }

        [JsonProperty("tsServer")]
        public DateTime TimestampServer { get; set; }

        [JsonProperty("data")]
        public List<T> Data { get; set; }

        [JsonProperty("tag")]
        public string Tag { get; set; }
    }
}
