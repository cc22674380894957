/*
 * A file item for a popup list view that can also act as a "more" button, be flagged to stay last
 * when sorting, carry a target panel value, or show one chosen property as its thumbnail caption.
 * Each override checks its own fields first and otherwise defers to ListViewFileDataItem;
 * exceptions are swallowed, and most overrides then return the base result.
 */
using System;
using System.Drawing;
using System.IO;
using urDrive.Business;
using urDrive.Utility;
using urDrive.Components.Properties;

namespace urDrive.Components
{
  public class PopupListViewDataItem : ListViewFileDataItem
  {
    /// <summary>
    /// Read back only through GetBoolProperty under Bool_LastItemWhenSorting.
    /// </summary>
    protected bool                       _bLastItemWhenSorting;
    /// <summary>
    /// When set, the caption, tooltip and thumbnail all switch to the "more" button form.
    /// </summary>
    protected bool                       _bIsMoreButton;
    
    protected long                       _lTargetApplicationPanel;
    protected ViewItemColumnKey          _propertyToShow;

    public PopupListViewDataItem(FileInfo fileInfo)
      :
        base(fileInfo)
    {
      _bLastItemWhenSorting     = false;
      _bIsMoreButton            = false;

      // Same default as the metadata constructor; GetLongProperty returns it unchanged.
      _lTargetApplicationPanel  = 31L;
    } // PopupListViewDataItem

    public PopupListViewDataItem(FileInfo fileInfo,
                                 bool     bLastItemWhenSorting,
                                 bool     bIsMoreButton,
                                 AppPanel targetAppPanel)
      :
        base(fileInfo)
    {
      _bLastItemWhenSorting     = bLastItemWhenSorting;
      _bIsMoreButton            = bIsMoreButton;

      // Stored as long so GetLongProperty can return it without another cast.
      _lTargetApplicationPanel  = (long)targetAppPanel;
    } // PopupListViewDataItem

    public PopupListViewDataItem(FileInfo fileInfo, mediaMetaData mediaMetaData, ViewItemColumnKey propertyToShow = ViewItemColumnKey.Unknown)
      :
        base(fileInfo, mediaMetaData)
    {
      _bLastItemWhenSorting     = false;
      _bIsMoreButton            = false;
      _lTargetApplicationPanel = 31L;
      // Unknown leaves the primary caption to the base class.
      _propertyToShow = propertyToShow;
    } // PopupListViewDataItem

    public override String GetProperty(int nPropertyRetrievalKey)
    {
      try
      {
        ViewItemColumnKey viewItemColumnKey = (ViewItemColumnKey)nPropertyRetrievalKey;

        switch (viewItemColumnKey)
        {
          case ViewItemColumnKey.Str_ThumbnailsViewPrimaryProperty:
            {
              if (_bIsMoreButton == true)
              {
                // This default is kept if the localization lookup throws.
                String textMore = "more ...";

                try
                {
                  textMore = LocalizationWrapper.GetLocalizationText("MORE");
                }
                catch { }

                return textMore;
              }

              if (_propertyToShow != ViewItemColumnKey.Unknown)
              {
                // Re-enters GetProperty with the chosen key; any key other than the primary
                // caption misses the switch and is answered by base.GetProperty.
                return (GetProperty((int)_propertyToShow));
              }
            }
            // Reached when this is neither a "more" button nor given a property to show, so the
            // base caption is used.
            break;
        }
      }
      catch { }

      // Every key except the handled primary caption cases ends here, as do keys whose handling
      // threw.
      return (base.GetProperty(nPropertyRetrievalKey));

    } // GetProperty

    public override String GetToolTipText()
    {
      try
      {
        if (_bIsMoreButton == true)
        {
          // A "more" button shows no tooltip.
          return (String.Empty);
        }
        else
        {
          return (base.GetToolTipText());
        }
      }
      catch { }

      // Reached only when the base tooltip lookup throws.
      return (String.Empty);
    } // GetToolTipText

    public override Bitmap GetThumbnailsViewItemImage()
    {
      try
      {
        if (_bIsMoreButton == true)
        {
          // If loading the resource throws, the base thumbnail is used instead.
          return Resources.more_v2;
        }
      }
      catch { }

      return (base.GetThumbnailsViewItemImage());
    } // GetThumbnailsViewItemImage

    // bool

    public override Boolean GetBoolProperty(int nPropertyRetrievalKey)
    {
      try
      {
        ViewItemColumnKey viewItemColumnKey = (ViewItemColumnKey)nPropertyRetrievalKey;

        switch (viewItemColumnKey)
        {
          case ViewItemColumnKey.Bool_LastItemWhenSorting:
            {
              return (_bLastItemWhenSorting);
            }
        }
      }
      catch { }

      // All other keys, including a cast that does not match, go to the base class.
      return (base.GetBoolProperty(nPropertyRetrievalKey));
    } // GetBoolProperty

    // long

    public override long GetLongProperty(int nPropertyRetrievalKey)
    {
      try
      {
        ViewItemColumnKey viewItemColumnKey = (ViewItemColumnKey)nPropertyRetrievalKey;

        switch (viewItemColumnKey)
        {
          case ViewItemColumnKey.Long_Target_Application_Panel:
            {
              return (_lTargetApplicationPanel);
            }
        }
      }
      catch { }

      // Any key other than Long_Target_Application_Panel is answered by the base class.
      return (base.GetLongProperty(nPropertyRetrievalKey));
    } // GetLongProperty


  } // class PopupListViewDataItem

} // namespace urDrive.Components
