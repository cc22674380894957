/*
 * Supplies default values for a view item's properties. Each of the three overridden getters casts
 * an integer key to ViewItemColumnKey, answers the keys it knows, and passes every other key to
 * DataItemBase. The name-related string keys go through virtual methods that return empty strings
 * here, so a subclass changes those values by overriding the methods rather than the switches. Two
 * static members, a SysIconsWrapper and a CacheMetaManager, are created once and shared by all
 * instances.
 */
using System;
using System.Reflection;
using System.Resources;

using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;
using urDrive.Business;

namespace urDrive.Components
{
    public class DataItemCommon : DataItemBase
    {
        /// <summary>
        /// Public and static, so every item and outside code use this one icon wrapper.
        /// </summary>
        public static SysIconsWrapper sysIcons = new SysIconsWrapper();
        /// <summary>
        /// Obtained through CreateInstance and protected, so subclasses share this one manager.
        /// </summary>
        protected static CacheMetaManager _cacheMetaDataMgr = CacheMetaManager.CreateInstance();

        public DataItemCommon()
        {
        }

        /// <summary>
        /// Str_ThumbnailsViewPrimaryProperty reuses GetName, so it follows any override of the
        /// name. Str_FullPath always returns an empty string here, because it does not go through a
        /// virtual method.
        /// </summary>
        public override string GetProperty (int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.Name:
                    return GetName ();
                case ViewItemColumnKey.Str_NameWithoutExtension:
                    return GetNameWithoutExtension();
                case ViewItemColumnKey.Str_TempName:
                    return GetTempName ();
                case ViewItemColumnKey.Str_TempNameWithoutExtension:
                    return GetTempNameWithoutExtension ();
                case ViewItemColumnKey.Str_ThumbnailsViewPrimaryProperty:
                    return GetName ();
                case ViewItemColumnKey.Str_FullPath:
                    return string.Empty;
                default:
                    {
                        return base.GetProperty(nPropertyRetrievalKey);
                    }
            }
        }

        /// <summary>
        /// Only Bool_Deletable and the chrome-border key go through protected virtuals. The other
        /// listed keys are fixed, so a subclass must override this method to change them.
        /// </summary>
        public override bool GetBoolProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.Bool_IsVirtualFolder:
                    return false;
                case ViewItemColumnKey.Bool_Deletable:
                    return GetIsDeletable();
                case ViewItemColumnKey.Bool_DrawChromeBorderAroundThumbnailsViewItemImage:
                    return GetDrawChromeBorderAroundThumbnailsViewItemImage();
                case ViewItemColumnKey.DrawItemBackground:
                    return true;
                case ViewItemColumnKey.Bool_LastItemWhenSorting:
                    return false;
                case ViewItemColumnKey.Bool_RemovingUnderlyingFile:
                    return true;
                default:
                    {
                        return base.GetBoolProperty(nPropertyRetrievalKey);
                    }
            }
        }

        /// <summary>
        /// A rating of 0 is the committed default. The uncommitted rating and both preferred image
        /// sizes return -1.
        /// </summary>
        public override long GetLongProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.Long_Rating:
                    return 0;
                case ViewItemColumnKey.Long_UncommitedRating:
                    return -1;
                case ViewItemColumnKey.Long_Preferred_ThumbnailsViewItemImage_Width:
                    return -1;
                case ViewItemColumnKey.Long_Preferred_ThumbnailsViewItemImage_Height:
                    return -1;
                case ViewItemColumnKey.Long_Target_Application_Panel:
                    return 31;
                default:
                    {
                        return base.GetLongProperty(nPropertyRetrievalKey);
                    }
            }
        }

        public virtual string GetName()
        {
            return string.Empty;
        }

        public virtual string GetFullName()
        {
            return string.Empty;
        }

        public virtual string GetNameWithoutExtension()
        {
            return string.Empty;
        }

        public virtual string GetTempName()
        {
            return string.Empty;
        }

        public virtual string GetTempNameWithoutExtension()
        {
            return string.Empty;
        }

        public virtual string GetExtension()
        {
            return string.Empty;
        }

        /// <summary>
        /// Cuts the string at the last '.', for example "03:25.40" becomes "03:25". A string with
        /// no '.' is left unchanged. If sTime is null, the exception is caught and sTime stays
        /// null.
        /// </summary>
        protected virtual void FormatMp3LengthString(ref string sTime)
        {
            try
            {
                int index = sTime.LastIndexOf('.');
                if (index != -1)
                {
                    sTime = sTime.Substring(0, index);
                }
            }
            catch { }
        }

        protected virtual bool GetDrawChromeBorderAroundThumbnailsViewItemImage()
        {
            return false;
        }

        protected virtual bool GetIsDeletable()
        {
            return true;
        }

        /// <summary>
        /// Looks up the localized "MP3PLAYER_UNKNOWN" text. If the lookup throws or returns null or
        /// empty, the finally block sets the result to an empty string, so this method never
        /// returns null.
        /// </summary>
        protected virtual string GetDefaultPropertyValue()
        {
            string defPropVal = null;
            try
            {
                defPropVal = LocalizationWrapper.GetLocalizationText("MP3PLAYER_UNKNOWN");
            }
            catch
            {

            }
            finally
            {
                if (string.IsNullOrEmpty(defPropVal))
                {
                    defPropVal = string.Empty;
                }
            }
            return defPropVal;
        }
    }
}
