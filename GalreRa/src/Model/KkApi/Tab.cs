/*
 * Plain data class that Newtonsoft.Json fills from the JSON keys named in its attributes. A Tab is
 * the top level of a tree: its Items are Groups, and each Group holds Fields. The field counts are
 * read as sent and are not computed from the items.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GalreRa.Model;
using GalreRa.Model.RxApi;

namespace GalreRa.Model.KkApi
{
    public class Tab
    {

        #region properties

        [JsonProperty("type")]
        public string Type
        {
            get;
            set;
        }
        [JsonProperty("id")]
        public string Id
        {
            get;
            set;
        }
        [JsonProperty("text")]
        public string Text
        {
            get;
            set;
        }

        [JsonProperty("num_fields")]
        public int NumberOfFields
        {
            get;
            set;
        }
        [JsonProperty("num_fields_with_content")]
        public int NumberOfFieldsWithContent
        {
            get;
            set;
        }
        /// <summary>
        /// Items stays null when the JSON has no "items" key.
        /// </summary>
        [JsonProperty("items")]
        public List<Group> Items
        {
            get;
            set;
        }


        #endregion
    }
}
