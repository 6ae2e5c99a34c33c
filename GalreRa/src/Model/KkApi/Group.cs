/*
 * Plain data classes that Newtonsoft.Json fills from the JSON keys named in their attributes. A
 * Group sits in a Tab's item list and holds its own Field items, so a Tab, its Groups and their
 * Fields form a three-level tree. TabId holds the id of the Tab the group belongs to.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GalreRa.Model;
using GalreRa.Model.RxApi;

namespace GalreRa.Model.KkApi
{
    public class Group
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
        [JsonProperty("tab_id")]
        public string TabId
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

        /// <summary>
        /// These two counts come straight from the JSON and are not worked out from Items, so
        /// nothing here keeps them in step with the list.
        /// </summary>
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
        /// Items stays null when the JSON has no "items" key, so callers should check it before
        /// looping.
        /// </summary>
        [JsonProperty("items")]
        public List<Field> Items
        {
            get;
            set;
        }


        #endregion
    }
}
