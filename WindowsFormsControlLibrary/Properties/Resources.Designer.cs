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
    

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTM_Listview_activated {
            get {
                object obj = ResourceManager.GetObject("BTM_Listview_activated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTM_Listview_inactivated {
            get {
                object obj = ResourceManager.GetObject("BTM_Listview_inactivated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTM_Thumbnailview_activated {
            get {
                object obj = ResourceManager.GetObject("BTM_Thumbnailview_activated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTM_Thumbnailview_inactivated {
            get {
                object obj = ResourceManager.GetObject("BTM_Thumbnailview_inactivated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_Forward {
            get {
                object obj = ResourceManager.GetObject("BTN_Forward", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_Forward_click1 {
            get {
                object obj = ResourceManager.GetObject("BTN_Forward_click1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_Loop_all {
            get {
                object obj = ResourceManager.GetObject("BTN_Loop_all", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_Loop_inactivated {
            get {
                object obj = ResourceManager.GetObject("BTN_Loop_inactivated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_Loop_one {
            get {
                object obj = ResourceManager.GetObject("BTN_Loop_one", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_Play_click {
            get {
                object obj = ResourceManager.GetObject("BTN_Play_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_Play_normal {
            get {
                object obj = ResourceManager.GetObject("BTN_Play_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_addMusic_click {
            get {
                object obj = ResourceManager.GetObject("BTN_addMusic_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_addMusic_on {
            get {
                object obj = ResourceManager.GetObject("BTN_addMusic_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_addVideo_click {
            get {
                object obj = ResourceManager.GetObject("BTN_addVideo_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_addVideo_on {
            get {
                object obj = ResourceManager.GetObject("BTN_addVideo_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_addfile_click {
            get {
                object obj = ResourceManager.GetObject("BTN_addfile_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_addfile_on {
            get {
                object obj = ResourceManager.GetObject("BTN_addfile_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_addphoto_click {
            get {
                object obj = ResourceManager.GetObject("BTN_addphoto_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_addphoto_on {
            get {
                object obj = ResourceManager.GetObject("BTN_addphoto_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_back {
            get {
                object obj = ResourceManager.GetObject("BTN_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_back_click {
            get {
                object obj = ResourceManager.GetObject("BTN_back_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_back_click1 {
            get {
                object obj = ResourceManager.GetObject("BTN_back_click1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_back_normal {
            get {
                object obj = ResourceManager.GetObject("BTN_back_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_close {
            get {
                object obj = ResourceManager.GetObject("BTN_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_close_click {
            get {
                object obj = ResourceManager.GetObject("BTN_close_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_close_normal {
            get {
                object obj = ResourceManager.GetObject("BTN_close_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_close_rollover {
            get {
                object obj = ResourceManager.GetObject("BTN_close_rollover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_delete {
            get {
                object obj = ResourceManager.GetObject("BTN_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_delete_click {
            get {
                object obj = ResourceManager.GetObject("BTN_delete_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_feedback_click {
            get {
                object obj = ResourceManager.GetObject("BTN_feedback_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_feedback_normal {
            get {
                object obj = ResourceManager.GetObject("BTN_feedback_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_forward_click {
            get {
                object obj = ResourceManager.GetObject("BTN_forward_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_forward_normal {
            get {
                object obj = ResourceManager.GetObject("BTN_forward_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_fullscreen {
            get {
                object obj = ResourceManager.GetObject("BTN_fullscreen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_fullscreen_click {
            get {
                object obj = ResourceManager.GetObject("BTN_fullscreen_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_loop {
            get {
                object obj = ResourceManager.GetObject("BTN_loop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_loop_click {
            get {
                object obj = ResourceManager.GetObject("BTN_loop_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_pause {
            get {
                object obj = ResourceManager.GetObject("BTN_pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_pause_click {
            get {
                object obj = ResourceManager.GetObject("BTN_pause_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_pause_click1 {
            get {
                object obj = ResourceManager.GetObject("BTN_pause_click1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_pause_normal {
            get {
                object obj = ResourceManager.GetObject("BTN_pause_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_play {
            get {
                object obj = ResourceManager.GetObject("BTN_play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_play_click1 {
            get {
                object obj = ResourceManager.GetObject("BTN_play_click1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_shrink {
            get {
                object obj = ResourceManager.GetObject("BTN_shrink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_shrink_click {
            get {
                object obj = ResourceManager.GetObject("BTN_shrink_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_time {
            get {
                object obj = ResourceManager.GetObject("BTN_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BTN_time_click {
            get {
                object obj = ResourceManager.GetObject("BTN_time_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BYN_random_activated {
            get {
                object obj = ResourceManager.GetObject("BYN_random_activated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BYN_random_inactivated {
            get {
                object obj = ResourceManager.GetObject("BYN_random_inactivated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ClosedButton {
            get {
                object obj = ResourceManager.GetObject("ClosedButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Favorite_tab_arrow_down {
            get {
                object obj = ResourceManager.GetObject("Favorite_tab_arrow_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Favorite_tab_arrow_up {
            get {
                object obj = ResourceManager.GetObject("Favorite_tab_arrow_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Favorite_tab_star {
            get {
                object obj = ResourceManager.GetObject("Favorite_tab_star", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Eject {
            get {
                object obj = ResourceManager.GetObject("Eject", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Head {
            get {
                object obj = ResourceManager.GetObject("Head", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap HorizontalLine {
            get {
                object obj = ResourceManager.GetObject("HorizontalLine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap NavigationButton_Help {
            get {
                object obj = ResourceManager.GetObject("NavigationButton_Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap NavigationButton_Home {
            get {
                object obj = ResourceManager.GetObject("NavigationButton_Home", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap NavigationButton_MyFiles {
            get {
                object obj = ResourceManager.GetObject("NavigationButton_MyFiles", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap NavigationButton_MyMusic {
            get {
                object obj = ResourceManager.GetObject("NavigationButton_MyMusic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap NavigationButton_MyPictures {
            get {
                object obj = ResourceManager.GetObject("NavigationButton_MyPictures", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap NavigationButton_MyVideos {
            get {
                object obj = ResourceManager.GetObject("NavigationButton_MyVideos", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap NavigationButton_News {
            get {
                object obj = ResourceManager.GetObject("NavigationButton_News", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap NavigationButton_Settings {
            get {
                object obj = ResourceManager.GetObject("NavigationButton_Settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ball {
            get {
                object obj = ResourceManager.GetObject("ball", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap btn_addfolder_clicked {
            get {
                object obj = ResourceManager.GetObject("btn_addfolder_clicked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap btn_addfolder_normal {
            get {
                object obj = ResourceManager.GetObject("btn_addfolder_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap button_home {
            get {
                object obj = ResourceManager.GetObject("button_home", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap button_home_click {
            get {
                object obj = ResourceManager.GetObject("button_home_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap button_home_inactivated {
            get {
                object obj = ResourceManager.GetObject("button_home_inactivated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap button_left_arrow {
            get {
                object obj = ResourceManager.GetObject("button_left_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap button_left_arrow_click {
            get {
                object obj = ResourceManager.GetObject("button_left_arrow_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap button_left_arrow_inactivated {
            get {
                object obj = ResourceManager.GetObject("button_left_arrow_inactivated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap button_right_arrow {
            get {
                object obj = ResourceManager.GetObject("button_right_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap button_right_arrow_click {
            get {
                object obj = ResourceManager.GetObject("button_right_arrow_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap button_right_arrow_inactivated {
            get {
                object obj = ResourceManager.GetObject("button_right_arrow_inactivated", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap down {
            get {
                object obj = ResourceManager.GetObject("down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap gray_btn_left {
            get {
                object obj = ResourceManager.GetObject("gray_btn_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap gray_btn_repeat {
            get {
                object obj = ResourceManager.GetObject("gray_btn_repeat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap gray_btn_right {
            get {
                object obj = ResourceManager.GetObject("gray_btn_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap green_btn_left {
            get {
                object obj = ResourceManager.GetObject("green_btn_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap green_btn_repeat {
            get {
                object obj = ResourceManager.GetObject("green_btn_repeat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap green_btn_right {
            get {
                object obj = ResourceManager.GetObject("green_btn_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_1 {
            get {
                object obj = ResourceManager.GetObject("icon_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_1_1 {
            get {
                object obj = ResourceManager.GetObject("icon_1_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_1_2 {
            get {
                object obj = ResourceManager.GetObject("icon_1_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_2 {
            get {
                object obj = ResourceManager.GetObject("icon_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_2_1 {
            get {
                object obj = ResourceManager.GetObject("icon_2_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_2_2 {
            get {
                object obj = ResourceManager.GetObject("icon_2_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_3 {
            get {
                object obj = ResourceManager.GetObject("icon_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_3_1 {
            get {
                object obj = ResourceManager.GetObject("icon_3_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_3_2 {
            get {
                object obj = ResourceManager.GetObject("icon_3_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_4 {
            get {
                object obj = ResourceManager.GetObject("icon_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_4_1 {
            get {
                object obj = ResourceManager.GetObject("icon_4_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_4_2 {
            get {
                object obj = ResourceManager.GetObject("icon_4_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_5 {
            get {
                object obj = ResourceManager.GetObject("icon_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_5_1 {
            get {
                object obj = ResourceManager.GetObject("icon_5_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_5_2 {
            get {
                object obj = ResourceManager.GetObject("icon_5_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_6_1 {
            get {
                object obj = ResourceManager.GetObject("icon_6_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_6_2 {
            get {
                object obj = ResourceManager.GetObject("icon_6_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_MyFile {
            get {
                object obj = ResourceManager.GetObject("icon_MyFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_MyMusic {
            get {
                object obj = ResourceManager.GetObject("icon_MyMusic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_MyPhoto {
            get {
                object obj = ResourceManager.GetObject("icon_MyPhoto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_MyVideo {
            get {
                object obj = ResourceManager.GetObject("icon_MyVideo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_help {
            get {
                object obj = ResourceManager.GetObject("icon_help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap icon_yahoo {
            get {
                object obj = ResourceManager.GetObject("icon_yahoo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap line {
            get {
                object obj = ResourceManager.GetObject("line", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap new_anti_virus_icon {
            get {
                object obj = ResourceManager.GetObject("new_anti_virus_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap photo_album_default_icon {
            get {
                object obj = ResourceManager.GetObject("photo_album_default_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap player_bg2 {
            get {
                object obj = ResourceManager.GetObject("player_bg2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap rollover_banner_1 {
            get {
                object obj = ResourceManager.GetObject("rollover_banner_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_button {
            get {
                object obj = ResourceManager.GetObject("search_button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_AppStore_click {
            get {
                object obj = ResourceManager.GetObject("search_category_AppStore_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_AppStore_on {
            get {
                object obj = ResourceManager.GetObject("search_category_AppStore_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_MusicStore_click {
            get {
                object obj = ResourceManager.GetObject("search_category_MusicStore_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_MusicStore_on {
            get {
                object obj = ResourceManager.GetObject("search_category_MusicStore_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_MyFiles_click {
            get {
                object obj = ResourceManager.GetObject("search_category_MyFiles_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_MyFiles_on {
            get {
                object obj = ResourceManager.GetObject("search_category_MyFiles_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_MyMusic_click {
            get {
                object obj = ResourceManager.GetObject("search_category_MyMusic_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_MyMusic_on {
            get {
                object obj = ResourceManager.GetObject("search_category_MyMusic_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_MyPhoto_click {
            get {
                object obj = ResourceManager.GetObject("search_category_MyPhoto_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_MyPhoto_on {
            get {
                object obj = ResourceManager.GetObject("search_category_MyPhoto_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_MyVideo_click {
            get {
                object obj = ResourceManager.GetObject("search_category_MyVideo_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_MyVideo_on {
            get {
                object obj = ResourceManager.GetObject("search_category_MyVideo_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_help_click {
            get {
                object obj = ResourceManager.GetObject("search_category_help_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_help_on {
            get {
                object obj = ResourceManager.GetObject("search_category_help_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_yahoo_click {
            get {
                object obj = ResourceManager.GetObject("search_category_yahoo_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap search_category_yahoo_on {
            get {
                object obj = ResourceManager.GetObject("search_category_yahoo_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap urdrive_logo {
            get {
                object obj = ResourceManager.GetObject("urdrive_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
}
}
