using System.Collections.Generic;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The settings one list shares among its title, column header, panel, renderer and events
    /// manager: the columns, the horizontal offset, the item sizes and the scroll steps.
    /// </summary>
    public class UListViewExtendedProperties
    {
        public List<UListViewColumnDescriptor> ColumnDescriptors = new List<UListViewColumnDescriptor>();

        /// <summary>
        /// How far the columns are scrolled to the left, in pixels.
        /// </summary>
        public int LeftLogicalPixel = 0;
        public int MinColumnHeaderWidth = 30;

        public int DetailsViewItemHeight = 30;
        public int ThumbnailsViewItemWidth = 140;
        public int ThumbnailsViewItemHeight = 160;
        public int ThumbnailsViewItemImageTopPadding = 15;
        public int ThumbnailsViewImageWidth = 113;
        public int ThumbnailsViewImageHeight = 113;

        /// <summary>
        /// -1: draw each thumbnail at its own size.
        /// </summary>
        public int PreferredThumbnailsViewImageWidth = -1;
        public int PreferredThumbnailsViewImageHeight = -1;

        /// <summary>
        /// Both in rows; the page size is used when the panel is shorter than one row.
        /// </summary>
        public int ScrollBarSmallChange = 1;
        public int ScrollBarPageSize = 10;

        public bool AlwaysHideVScrollBar = false;
        public bool ShowAdditionalBordersAndOutlines = true;
    }
}
