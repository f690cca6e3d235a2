/*
 * Holds one item's content record for editing: two integer ids, the item's name, the current
 * content and its format, an edited version, match details and an edit state, all exposed as plain
 * read/write properties with no checks.
 */
namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// Adds only stored values to ViewEntityBase; none of these setters call into the base class.
    /// </summary>
    public class DescriptionViewEntity : ViewEntityBase
    {
        private int contentId;
        private int itemId;
        private string itemName;
        private string currentContent;
        private string currentContentFormat;
        /// <summary>
        /// Kept apart from currentContent so both versions stay available together; nothing in this
        /// class copies one into the other.
        /// </summary>
        private string editedContent;
        private string matchInfo;
        /// <summary>
        /// Holds the enum's zero value until a caller sets it.
        /// </summary>
        private EditStateEnum editState;

        public int ContentId
        {
            get => 
                this.contentId;
            set => 
                this.contentId = value;
        }

        public int ItemId
        {
            get => 
                this.itemId;
            set => 
                this.itemId = value;
        }

        public string ItemName
        {
            get => 
                this.itemName;
            set => 
                this.itemName = value;
        }

        public string CurrentContent
        {
            get => 
                this.currentContent;
            set => 
                this.currentContent = value;
        }

        public string CurrentContentFormat
        {
            get => 
                this.currentContentFormat;
            set => 
                this.currentContentFormat = value;
        }

        /// <summary>
        /// Setting EditedContent leaves EditState unchanged, so callers must update both.
        /// </summary>
        public string EditedContent
        {
            get => 
                this.editedContent;
            set => 
                this.editedContent = value;
        }

        public string MatchInfo
        {
            get => 
                this.matchInfo;
            set => 
                this.matchInfo = value;
        }

        public EditStateEnum EditState
        {
            get => 
                this.editState;
            set => 
                this.editState = value;
        }
    }
}
