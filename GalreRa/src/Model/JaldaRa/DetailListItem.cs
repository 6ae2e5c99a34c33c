namespace JaldaRa.Model
{
    /// <summary>
    /// One row of a detail list: a section header, or an item with headline and subtitle.
    /// </summary>
    public class DetailListItem
    {
        public bool HasIconField { get; set; }

        public string Headline { get; set; }

        public string Subtitle { get; set; }

        public bool IsClickable { get; set; }

        public bool isSectionHeader { get; set; }

        public bool IsSingleRow { get; set; }

        public bool IsTextFieldMultiline { get; set; }

        /// <summary>
        /// Index into the icons array the list adapter was given.
        /// </summary>
        public int SectionHeaderPosition { get; set; }
    }
}
