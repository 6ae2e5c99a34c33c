/*
 * Models a contact of the booking server and lays it out as a grouped detail list. Each group
 * begins with a header that carries an icon index, and its rows pair a translated label with the
 * contact's value. The same translation key serves as the row label and echoes the JSON field
 * name.
 */
using System.Collections.Generic;
using JaldaRa.Model;
using Newtonsoft.Json;

namespace GalreRa.Model.KkApi
{
    public class Contact
    {
        [JsonProperty("contact_id")]
        public string Id { get; set; }

        [JsonProperty("forename")]
        public string Forename { get; set; }

        [JsonProperty("surname")]
        public string Surname { get; set; }

        [JsonProperty("display_name")]
        public string DisplayName { get; set; }

        [JsonProperty("email0")]
        public string Email0 { get; set; }

        [JsonProperty("email1")]
        public string Email1 { get; set; }

        [JsonProperty("phone_number0")]
        public string PhoneNumber { get; set; }

        [JsonProperty("phone_number1")]
        public string PhoneNumber1 { get; set; }

        [JsonProperty("mobile_number0")]
        public string MobileNumber { get; set; }

        [JsonProperty("mobile_number1")]
        public string MobileNumber1 { get; set; }

        [JsonProperty("website")]
        public string Website { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }

        /// <summary>
        /// Section headers carry the index of their icon in ContactDetailsActivity: 0 name,
        /// 1 mobile, 2 e-mail, 3 phone, 6 website and note.
        /// </summary>
        public List<DetailListItem> ToDetailListItem()
        {
            // Name rows are not clickable. Phone, mobile, e-mail, website and note rows are
            // clickable, so the screen can act on the value. Rows are added even when their value
            // is empty.
            return new List<DetailListItem>
            {
                Header("contact_section_name", 0),
                Row("forename", Forename, false),
                Row("surname", Surname, false),
                Row("display_name", DisplayName, false),
                Header("contact_section_mobile", 1),
                Row("mobile_number0", MobileNumber, true),
                Row("mobile_number1", MobileNumber1, true),
                Header("contact_section_email", 2),
                Row("email0", Email0, true),
                Row("email1", Email1, true),
                Header("contact_section_phone", 3),
                Row("phone_number0", PhoneNumber, true),
                Row("phone_number1", PhoneNumber1, true),
                Header("contact_section_more", 6),
                Row("website", Website, true),
                Row("note", Note, true)
            };
        }

        /// <summary>
        /// The icon index lands in SectionHeaderPosition. No other row sets it, so rows keep the
        /// default 0.
        /// </summary>
        private static DetailListItem Header(string key, int iconPosition)
        {
            return new DetailListItem { isSectionHeader = true, Headline = l12n.Strings.Get(key), SectionHeaderPosition = iconPosition };
        }

        private static DetailListItem Row(string key, string value, bool clickable)
        {
            return new DetailListItem { Headline = l12n.Strings.Get(key), Subtitle = value, IsClickable = clickable };
        }
    }
}
