namespace urDrive.WindowsFormsControlLibrary.Properties {


    /// <summary>
    ///   强类型资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("urDrive.WindowsFormsControlLibrary.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap _72_72_Silver_border_outside_shadow {
            get {
                object obj = ResourceManager.GetObject("_72_72_Silver_border_outside_shadow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_popup_close {
            get {
                object obj = ResourceManager.GetObject("BTN_popup_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_popup_close_click {
            get {
                object obj = ResourceManager.GetObject("BTN_popup_close_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap category_btn_albums_activated {
            get {
                object obj = ResourceManager.GetObject("category_btn_albums_activated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap category_btn_albums_inactivated {
            get {
                object obj = ResourceManager.GetObject("category_btn_albums_inactivated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap category_btn_artists_activated {
            get {
                object obj = ResourceManager.GetObject("category_btn_artists_activated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap category_btn_artists_inactivated {
            get {
                object obj = ResourceManager.GetObject("category_btn_artists_inactivated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap category_btn_genres_activated {
            get {
                object obj = ResourceManager.GetObject("category_btn_genres_activated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap category_btn_genres_inactivated {
            get {
                object obj = ResourceManager.GetObject("category_btn_genres_inactivated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Close {
            get {
                object obj = ResourceManager.GetObject("Close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ColumnSortDirectionIndicator_Ascending {
            get {
                object obj = ResourceManager.GetObject("ColumnSortDirectionIndicator_Ascending", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ColumnSortDirectionIndicator_Descending {
            get {
                object obj = ResourceManager.GetObject("ColumnSortDirectionIndicator_Descending", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap DefaultThumbnailsViewItemImage {
            get {
                object obj = ResourceManager.GetObject("DefaultThumbnailsViewItemImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Download_number_box_bg {
            get {
                object obj = ResourceManager.GetObject("Download_number_box_bg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap downloading {
            get {
                object obj = ResourceManager.GetObject("downloading", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap downloading_Static {
            get {
                object obj = ResourceManager.GetObject("downloading_Static", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_pause {
            get {
                object obj = ResourceManager.GetObject("icon_pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_reload {
            get {
                object obj = ResourceManager.GetObject("icon_reload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap plus {
            get {
                object obj = ResourceManager.GetObject("plus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap prinodor_logo {
            get {
                object obj = ResourceManager.GetObject("prinodor_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap SildeShowpLAY {
            get {
                object obj = ResourceManager.GetObject("SildeShowpLAY", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap star_empty {
            get {
                object obj = ResourceManager.GetObject("star_empty", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap star_full {
            get {
                object obj = ResourceManager.GetObject("star_full", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap star_half {
            get {
                object obj = ResourceManager.GetObject("star_half", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap sub {
            get {
                object obj = ResourceManager.GetObject("sub", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
