#pragma warning disable 1591

namespace PelmeZo.Android {
    
    
    /// <summary>
    ///  Appliaction-level resources 
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource {
        
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        public static void UpdateIdValues() {
            global::PCLStorage.Resource.String.ApplicationName = global::PelmeZo.Android.Resource.String.ApplicationName;
            global::PCLStorage.Resource.String.Hello = global::PelmeZo.Android.Resource.String.Hello;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Attribute.ahBarColor = global::PelmeZo.Android.Resource.Attribute.ahBarColor;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Attribute.ahBarLength = global::PelmeZo.Android.Resource.Attribute.ahBarLength;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Attribute.ahBarWidth = global::PelmeZo.Android.Resource.Attribute.ahBarWidth;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Attribute.ahCircleColor = global::PelmeZo.Android.Resource.Attribute.ahCircleColor;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Attribute.ahDelayMillis = global::PelmeZo.Android.Resource.Attribute.ahDelayMillis;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Attribute.ahRadius = global::PelmeZo.Android.Resource.Attribute.ahRadius;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Attribute.ahRimColor = global::PelmeZo.Android.Resource.Attribute.ahRimColor;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Attribute.ahRimWidth = global::PelmeZo.Android.Resource.Attribute.ahRimWidth;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Attribute.ahSpinSpeed = global::PelmeZo.Android.Resource.Attribute.ahSpinSpeed;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Attribute.ahText = global::PelmeZo.Android.Resource.Attribute.ahText;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Attribute.ahTextColor = global::PelmeZo.Android.Resource.Attribute.ahTextColor;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Attribute.ahTextSize = global::PelmeZo.Android.Resource.Attribute.ahTextSize;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Drawable.ic_errorstatus = global::PelmeZo.Android.Resource.Drawable.ic_errorstatus;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Drawable.ic_successstatus = global::PelmeZo.Android.Resource.Drawable.ic_successstatus;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Drawable.roundedbg = global::PelmeZo.Android.Resource.Drawable.roundedbg;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Drawable.roundedbgdark = global::PelmeZo.Android.Resource.Drawable.roundedbgdark;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Id.loadingImage = global::PelmeZo.Android.Resource.Id.loadingImage;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Id.loadingProgressBar = global::PelmeZo.Android.Resource.Id.loadingProgressBar;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Id.loadingProgressWheel = global::PelmeZo.Android.Resource.Id.loadingProgressWheel;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Id.textViewStatus = global::PelmeZo.Android.Resource.Id.textViewStatus;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Layout.loading = global::PelmeZo.Android.Resource.Layout.loading;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Layout.loadingimage = global::PelmeZo.Android.Resource.Layout.loadingimage;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Layout.loadingprogress = global::PelmeZo.Android.Resource.Layout.loadingprogress;
            global::Acr.XamForms.UserDialogs.Droid.Resource.String.ApplicationName = global::PelmeZo.Android.Resource.String.ApplicationName;
            global::Acr.XamForms.UserDialogs.Droid.Resource.String.Hello = global::PelmeZo.Android.Resource.String.Hello;
            global::Acr.XamForms.UserDialogs.Droid.Resource.String.library_name = global::PelmeZo.Android.Resource.String.library_name;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel = global::PelmeZo.Android.Resource.Styleable.ProgressWheel;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahBarColor = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahBarColor;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahBarLength = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahBarLength;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahBarWidth = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahBarWidth;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahCircleColor = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahCircleColor;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahDelayMillis = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahDelayMillis;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahRadius = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahRadius;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahRimColor = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahRimColor;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahRimWidth = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahRimWidth;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahSpinSpeed = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahSpinSpeed;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahText = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahText;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahTextColor = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahTextColor;
            global::Acr.XamForms.UserDialogs.Droid.Resource.Styleable.ProgressWheel_ahTextSize = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahTextSize;
            global::AndroidHUD.Resource.Attribute.ahBarColor = global::PelmeZo.Android.Resource.Attribute.ahBarColor;
            global::AndroidHUD.Resource.Attribute.ahBarLength = global::PelmeZo.Android.Resource.Attribute.ahBarLength;
            global::AndroidHUD.Resource.Attribute.ahBarWidth = global::PelmeZo.Android.Resource.Attribute.ahBarWidth;
            global::AndroidHUD.Resource.Attribute.ahCircleColor = global::PelmeZo.Android.Resource.Attribute.ahCircleColor;
            global::AndroidHUD.Resource.Attribute.ahDelayMillis = global::PelmeZo.Android.Resource.Attribute.ahDelayMillis;
            global::AndroidHUD.Resource.Attribute.ahRadius = global::PelmeZo.Android.Resource.Attribute.ahRadius;
            global::AndroidHUD.Resource.Attribute.ahRimColor = global::PelmeZo.Android.Resource.Attribute.ahRimColor;
            global::AndroidHUD.Resource.Attribute.ahRimWidth = global::PelmeZo.Android.Resource.Attribute.ahRimWidth;
            global::AndroidHUD.Resource.Attribute.ahSpinSpeed = global::PelmeZo.Android.Resource.Attribute.ahSpinSpeed;
            global::AndroidHUD.Resource.Attribute.ahText = global::PelmeZo.Android.Resource.Attribute.ahText;
            global::AndroidHUD.Resource.Attribute.ahTextColor = global::PelmeZo.Android.Resource.Attribute.ahTextColor;
            global::AndroidHUD.Resource.Attribute.ahTextSize = global::PelmeZo.Android.Resource.Attribute.ahTextSize;
            global::AndroidHUD.Resource.Drawable.ic_errorstatus = global::PelmeZo.Android.Resource.Drawable.ic_errorstatus;
            global::AndroidHUD.Resource.Drawable.ic_successstatus = global::PelmeZo.Android.Resource.Drawable.ic_successstatus;
            global::AndroidHUD.Resource.Drawable.roundedbg = global::PelmeZo.Android.Resource.Drawable.roundedbg;
            global::AndroidHUD.Resource.Drawable.roundedbgdark = global::PelmeZo.Android.Resource.Drawable.roundedbgdark;
            global::AndroidHUD.Resource.Id.loadingImage = global::PelmeZo.Android.Resource.Id.loadingImage;
            global::AndroidHUD.Resource.Id.loadingProgressBar = global::PelmeZo.Android.Resource.Id.loadingProgressBar;
            global::AndroidHUD.Resource.Id.loadingProgressWheel = global::PelmeZo.Android.Resource.Id.loadingProgressWheel;
            global::AndroidHUD.Resource.Id.textViewStatus = global::PelmeZo.Android.Resource.Id.textViewStatus;
            global::AndroidHUD.Resource.Layout.loading = global::PelmeZo.Android.Resource.Layout.loading;
            global::AndroidHUD.Resource.Layout.loadingimage = global::PelmeZo.Android.Resource.Layout.loadingimage;
            global::AndroidHUD.Resource.Layout.loadingprogress = global::PelmeZo.Android.Resource.Layout.loadingprogress;
            global::AndroidHUD.Resource.String.library_name = global::PelmeZo.Android.Resource.String.library_name;
            global::AndroidHUD.Resource.Styleable.ProgressWheel = global::PelmeZo.Android.Resource.Styleable.ProgressWheel;
            global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarColor = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahBarColor;
            global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarLength = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahBarLength;
            global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarWidth = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahBarWidth;
            global::AndroidHUD.Resource.Styleable.ProgressWheel_ahCircleColor = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahCircleColor;
            global::AndroidHUD.Resource.Styleable.ProgressWheel_ahDelayMillis = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahDelayMillis;
            global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRadius = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahRadius;
            global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRimColor = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahRimColor;
            global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRimWidth = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahRimWidth;
            global::AndroidHUD.Resource.Styleable.ProgressWheel_ahSpinSpeed = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahSpinSpeed;
            global::AndroidHUD.Resource.Styleable.ProgressWheel_ahText = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahText;
            global::AndroidHUD.Resource.Styleable.ProgressWheel_ahTextColor = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahTextColor;
            global::AndroidHUD.Resource.Styleable.ProgressWheel_ahTextSize = global::PelmeZo.Android.Resource.Styleable.ProgressWheel_ahTextSize;
            global::SQLite.Net.Platform.XamarinAndroid.Resource.String.ApplicationName = global::PelmeZo.Android.Resource.String.ApplicationName;
            global::SQLite.Net.Platform.XamarinAndroid.Resource.String.Hello = global::PelmeZo.Android.Resource.String.Hello;
            global::ModernHttpClient.Resource.String.library_name = global::PelmeZo.Android.Resource.String.library_name;
            global::Xamarin.InAppBilling.Resource.String.library_name = global::PelmeZo.Android.Resource.String.library_name;
        }
        
        public partial class Animator {
            
            // aapt resource value: 0x7f040000
            public const int info = 2130968576;
            
            static Animator() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Animator() {
            }
        }
        
        public partial class Attribute {
            
            // aapt resource value: 0x7f010003
            public const int ahBarColor = 2130771971;
            
            // aapt resource value: 0x7f01000b
            public const int ahBarLength = 2130771979;
            
            // aapt resource value: 0x7f01000a
            public const int ahBarWidth = 2130771978;
            
            // aapt resource value: 0x7f010008
            public const int ahCircleColor = 2130771976;
            
            // aapt resource value: 0x7f010007
            public const int ahDelayMillis = 2130771975;
            
            // aapt resource value: 0x7f010009
            public const int ahRadius = 2130771977;
            
            // aapt resource value: 0x7f010004
            public const int ahRimColor = 2130771972;
            
            // aapt resource value: 0x7f010005
            public const int ahRimWidth = 2130771973;
            
            // aapt resource value: 0x7f010006
            public const int ahSpinSpeed = 2130771974;
            
            // aapt resource value: 0x7f010000
            public const int ahText = 2130771968;
            
            // aapt resource value: 0x7f010001
            public const int ahTextColor = 2130771969;
            
            // aapt resource value: 0x7f010002
            public const int ahTextSize = 2130771970;
            
            // aapt resource value: 0x7f01000e
            public const int text_font_color = 2130771982;
            
            // aapt resource value: 0x7f01000c
            public const int text_font_name = 2130771980;
            
            // aapt resource value: 0x7f01000d
            public const int text_font_size = 2130771981;
            
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute() {
            }
        }
        
        public partial class Color {
            
            // aapt resource value: 0x7f060003
            public const int busy_indicator = 2131099651;
            
            // aapt resource value: 0x7f060004
            public const int button_normal = 2131099652;
            
            // aapt resource value: 0x7f060005
            public const int button_pressed = 2131099653;
            
            // aapt resource value: 0x7f060000
            public const int canvas = 2131099648;
            
            // aapt resource value: 0x7f06000e
            public const int mm_gray = 2131099662;
            
            // aapt resource value: 0x7f06000f
            public const int mm_paleBlue = 2131099663;
            
            // aapt resource value: 0x7f06000d
            public const int mm_red = 2131099661;
            
            // aapt resource value: 0x7f060002
            public const int page_indicator = 2131099650;
            
            // aapt resource value: 0x7f06000c
            public const int seek_progress = 2131099660;
            
            // aapt resource value: 0x7f06000b
            public const int seek_thumb = 2131099659;
            
            // aapt resource value: 0x7f06000a
            public const int text_border_focused = 2131099658;
            
            // aapt resource value: 0x7f060008
            public const int text_border_normal = 2131099656;
            
            // aapt resource value: 0x7f060009
            public const int text_border_pressed = 2131099657;
            
            // aapt resource value: 0x7f060006
            public const int text_normal = 2131099654;
            
            // aapt resource value: 0x7f060007
            public const int text_pressed = 2131099655;
            
            // aapt resource value: 0x7f060001
            public const int toolbar = 2131099649;
            
            static Color() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color() {
            }
        }
        
        public partial class Dimension {
            
            // aapt resource value: 0x7f080000
            public const int bigText = 2131230720;
            
            // aapt resource value: 0x7f080006
            public const int detaillayout_default_margin_all = 2131230726;
            
            // aapt resource value: 0x7f080005
            public const int detaillayout_default_margin_bottom = 2131230725;
            
            // aapt resource value: 0x7f080002
            public const int detaillayout_default_margin_left = 2131230722;
            
            // aapt resource value: 0x7f080004
            public const int detaillayout_default_margin_right = 2131230724;
            
            // aapt resource value: 0x7f080003
            public const int detaillayout_default_margin_top = 2131230723;
            
            // aapt resource value: 0x7f080001
            public const int smallText = 2131230721;
            
            static Dimension() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Dimension() {
            }
        }
        
        public partial class Drawable {
            
            // aapt resource value: 0x7f020000
            public const int app_icon = 2130837504;
            
            // aapt resource value: 0x7f020001
            public const int back = 2130837505;
            
            // aapt resource value: 0x7f020002
            public const int barpattern = 2130837506;
            
            // aapt resource value: 0x7f020003
            public const int barpatternimage = 2130837507;
            
            // aapt resource value: 0x7f020004
            public const int busy = 2130837508;
            
            // aapt resource value: 0x7f020005
            public const int button = 2130837509;
            
            // aapt resource value: 0x7f020006
            public const int check = 2130837510;
            
            // aapt resource value: 0x7f020007
            public const int CoverPlaceholder = 2130837511;
            
            // aapt resource value: 0x7f020008
            public const int darkdenim3 = 2130837512;
            
            // aapt resource value: 0x7f020009
            public const int editTextBackground = 2130837513;
            
            // aapt resource value: 0x7f02000a
            public const int ic_annot = 2130837514;
            
            // aapt resource value: 0x7f02000b
            public const int ic_annotation = 2130837515;
            
            // aapt resource value: 0x7f02000c
            public const int ic_arrow_left = 2130837516;
            
            // aapt resource value: 0x7f02000d
            public const int ic_arrow_right = 2130837517;
            
            // aapt resource value: 0x7f02000e
            public const int ic_arrow_up = 2130837518;
            
            // aapt resource value: 0x7f02000f
            public const int ic_cancel = 2130837519;
            
            // aapt resource value: 0x7f020010
            public const int ic_check = 2130837520;
            
            // aapt resource value: 0x7f020011
            public const int ic_clipboard = 2130837521;
            
            // aapt resource value: 0x7f020012
            public const int ic_dir = 2130837522;
            
            // aapt resource value: 0x7f020013
            public const int ic_doc = 2130837523;
            
            // aapt resource value: 0x7f020014
            public const int ic_errorstatus = 2130837524;
            
            // aapt resource value: 0x7f020015
            public const int ic_highlight = 2130837525;
            
            // aapt resource value: 0x7f020016
            public const int ic_link = 2130837526;
            
            // aapt resource value: 0x7f020017
            public const int ic_list = 2130837527;
            
            // aapt resource value: 0x7f020018
            public const int ic_magnifying_glass = 2130837528;
            
            // aapt resource value: 0x7f020019
            public const int ic_more = 2130837529;
            
            // aapt resource value: 0x7f02001a
            public const int ic_pen = 2130837530;
            
            // aapt resource value: 0x7f02001b
            public const int ic_print = 2130837531;
            
            // aapt resource value: 0x7f02001c
            public const int ic_reflow = 2130837532;
            
            // aapt resource value: 0x7f02001d
            public const int ic_select = 2130837533;
            
            // aapt resource value: 0x7f02001e
            public const int ic_share = 2130837534;
            
            // aapt resource value: 0x7f02001f
            public const int ic_strike = 2130837535;
            
            // aapt resource value: 0x7f020020
            public const int ic_successstatus = 2130837536;
            
            // aapt resource value: 0x7f020021
            public const int ic_trash = 2130837537;
            
            // aapt resource value: 0x7f020022
            public const int ic_underline = 2130837538;
            
            // aapt resource value: 0x7f020023
            public const int ic_updir = 2130837539;
            
            // aapt resource value: 0x7f020024
            public const int ImageBorders = 2130837540;
            
            // aapt resource value: 0x7f020025
            public const int inapp_icon = 2130837541;
            
            // aapt resource value: 0x7f020026
            public const int Intro_Logo = 2130837542;
            
            // aapt resource value: 0x7f020027
            public const int Intro_magazine_corner = 2130837543;
            
            // aapt resource value: 0x7f020028
            public const int Intro_Text = 2130837544;
            
            // aapt resource value: 0x7f020029
            public const int leftArrow = 2130837545;
            
            // aapt resource value: 0x7f02002a
            public const int member_face = 2130837546;
            
            // aapt resource value: 0x7f02002b
            public const int page_num = 2130837547;
            
            // aapt resource value: 0x7f02002c
            public const int previewPlaceholder = 2130837548;
            
            // aapt resource value: 0x7f02002d
            public const int quotes = 2130837549;
            
            // aapt resource value: 0x7f02002e
            public const int RedArrow = 2130837550;
            
            // aapt resource value: 0x7f02002f
            public const int rightArrow = 2130837551;
            
            // aapt resource value: 0x7f020030
            public const int roundedbg = 2130837552;
            
            // aapt resource value: 0x7f020031
            public const int roundedbgdark = 2130837553;
            
            // aapt resource value: 0x7f02003a
            public const int rounded_transparent = 2130837562;
            
            // aapt resource value: 0x7f020032
            public const int search = 2130837554;
            
            // aapt resource value: 0x7f020033
            public const int seek_progress = 2130837555;
            
            // aapt resource value: 0x7f020034
            public const int seek_thumb = 2130837556;
            
            // aapt resource value: 0x7f020035
            public const int settingsIcon = 2130837557;
            
            // aapt resource value: 0x7f020036
            public const int splash = 2130837558;
            
            // aapt resource value: 0x7f020037
            public const int subscription_icon = 2130837559;
            
            // aapt resource value: 0x7f020038
            public const int tiled_background = 2130837560;
            
            // aapt resource value: 0x7f020039
            public const int zoomOverlay = 2130837561;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public partial class Id {
            
            // aapt resource value: 0x7f09003f
            public const int AbsoluteLayout = 2131296319;
            
            // aapt resource value: 0x7f09001d
            public const int AreYouAMemberTextView = 2131296285;
            
            // aapt resource value: 0x7f090031
            public const int BuyButton = 2131296305;
            
            // aapt resource value: 0x7f090044
            public const int CheckImageView = 2131296324;
            
            // aapt resource value: 0x7f090045
            public const int CheckTextView = 2131296325;
            
            // aapt resource value: 0x7f090034
            public const int CopyrightTextView = 2131296308;
            
            // aapt resource value: 0x7f090041
            public const int CoverImageView = 2131296321;
            
            // aapt resource value: 0x7f090040
            public const int CoverImageViewPlaceholder = 2131296320;
            
            // aapt resource value: 0x7f09000a
            public const int DescriptionTextView = 2131296266;
            
            // aapt resource value: 0x7f09001b
            public const int DownloadButton = 2131296283;
            
            // aapt resource value: 0x7f09001a
            public const int DownloadProgressBar = 2131296282;
            
            // aapt resource value: 0x7f090017
            public const int FaceImageView = 2131296279;
            
            // aapt resource value: 0x7f09001e
            public const int FillFormTextView = 2131296286;
            
            // aapt resource value: 0x7f090014
            public const int GetYouMagazineTextView = 2131296276;
            
            // aapt resource value: 0x7f090013
            public const int HeaderRelativeLayout = 2131296275;
            
            // aapt resource value: 0x7f090023
            public const int HorizontalSeparatorView = 2131296291;
            
            // aapt resource value: 0x7f09002f
            public const int InAppImageView = 2131296303;
            
            // aapt resource value: 0x7f09002d
            public const int InAppPurchaseIconRelativeLayout = 2131296301;
            
            // aapt resource value: 0x7f090030
            public const int InAppTextView = 2131296304;
            
            // aapt resource value: 0x7f09001f
            public const int InputFieldsLinearLayout = 2131296287;
            
            // aapt resource value: 0x7f090042
            public const int LabelsLayout = 2131296322;
            
            // aapt resource value: 0x7f090016
            public const int LoggedInRelativeLayout = 2131296278;
            
            // aapt resource value: 0x7f090022
            public const int LoginButton = 2131296290;
            
            // aapt resource value: 0x7f090020
            public const int LoginEditText = 2131296288;
            
            // aapt resource value: 0x7f090025
            public const int NotAMemberSubTextView = 2131296293;
            
            // aapt resource value: 0x7f090024
            public const int NotAMemberTextView = 2131296292;
            
            // aapt resource value: 0x7f09001c
            public const int NotLoggedInRelativeLayout = 2131296284;
            
            // aapt resource value: 0x7f090027
            public const int OptionLinearLayout1 = 2131296295;
            
            // aapt resource value: 0x7f09002c
            public const int OptionLinearLayout2 = 2131296300;
            
            // aapt resource value: 0x7f090026
            public const int OptionsLinearLayout = 2131296294;
            
            // aapt resource value: 0x7f090021
            public const int PasswordEditText = 2131296289;
            
            // aapt resource value: 0x7f090012
            public const int PatternView = 2131296274;
            
            // aapt resource value: 0x7f09000d
            public const int PreviewImageView1 = 2131296269;
            
            // aapt resource value: 0x7f090010
            public const int PreviewImageView2 = 2131296272;
            
            // aapt resource value: 0x7f09000c
            public const int PreviewRelativeLayout1 = 2131296268;
            
            // aapt resource value: 0x7f09000f
            public const int PreviewRelativeLayout2 = 2131296271;
            
            // aapt resource value: 0x7f09000b
            public const int PreviewlinearLayout = 2131296267;
            
            // aapt resource value: 0x7f09002e
            public const int PriceTextView = 2131296302;
            
            // aapt resource value: 0x7f090019
            public const int ReadButton = 2131296281;
            
            // aapt resource value: 0x7f090004
            public const int RootLayout = 2131296260;
            
            // aapt resource value: 0x7f090005
            public const int ScrollView = 2131296261;
            
            // aapt resource value: 0x7f090015
            public const int SeparatorView = 2131296277;
            
            // aapt resource value: 0x7f090028
            public const int SignupImageView = 2131296296;
            
            // aapt resource value: 0x7f09002a
            public const int SubscribeButton = 2131296298;
            
            // aapt resource value: 0x7f090029
            public const int SubscribeTextView = 2131296297;
            
            // aapt resource value: 0x7f090008
            public const int TitleTextView = 2131296264;
            
            // aapt resource value: 0x7f090018
            public const int UserNameTextView = 2131296280;
            
            // aapt resource value: 0x7f09002b
            public const int VerticalSeparatorView = 2131296299;
            
            // aapt resource value: 0x7f090035
            public const int VisitWebsiteTextView1 = 2131296309;
            
            // aapt resource value: 0x7f090036
            public const int VisitWebsiteTextView2 = 2131296310;
            
            // aapt resource value: 0x7f090032
            public const int WebsiteRelativeLayout = 2131296306;
            
            // aapt resource value: 0x7f090007
            public const int YearTextView = 2131296263;
            
            // aapt resource value: 0x7f09000e
            public const int ZoomImageView1 = 2131296270;
            
            // aapt resource value: 0x7f090011
            public const int ZoomImageView2 = 2131296273;
            
            // aapt resource value: 0x7f090043
            public const int checklayout = 2131296323;
            
            // aapt resource value: 0x7f090048
            public const int icon = 2131296328;
            
            // aapt resource value: 0x7f090033
            public const int linearLayout1 = 2131296307;
            
            // aapt resource value: 0x7f09003d
            public const int loadingImage = 2131296317;
            
            // aapt resource value: 0x7f09003b
            public const int loadingProgressBar = 2131296315;
            
            // aapt resource value: 0x7f09003e
            public const int loadingProgressWheel = 2131296318;
            
            // aapt resource value: 0x7f090001
            public const int lowerButtons = 2131296257;
            
            // aapt resource value: 0x7f090049
            public const int name = 2131296329;
            
            // aapt resource value: 0x7f090047
            public const int page = 2131296327;
            
            // aapt resource value: 0x7f090003
            public const int pageNumber = 2131296259;
            
            // aapt resource value: 0x7f090002
            public const int pageSlider = 2131296258;
            
            // aapt resource value: 0x7f090039
            public const int quaterlyRadioButton = 2131296313;
            
            // aapt resource value: 0x7f090009
            public const int quoteImageView = 2131296265;
            
            // aapt resource value: 0x7f090037
            public const int radioGroup = 2131296311;
            
            // aapt resource value: 0x7f090006
            public const int relativeLayout1 = 2131296262;
            
            // aapt resource value: 0x7f090000
            public const int switcher = 2131296256;
            
            // aapt resource value: 0x7f09003c
            public const int textViewStatus = 2131296316;
            
            // aapt resource value: 0x7f090046
            public const int title = 2131296326;
            
            // aapt resource value: 0x7f09003a
            public const int view1 = 2131296314;
            
            // aapt resource value: 0x7f09004a
            public const int webview = 2131296330;
            
            // aapt resource value: 0x7f090038
            public const int weeklyRadioButton = 2131296312;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public partial class Layout {
            
            // aapt resource value: 0x7f030000
            public const int buttons = 2130903040;
            
            // aapt resource value: 0x7f030001
            public const int DetailLayout = 2130903041;
            
            // aapt resource value: 0x7f030002
            public const int ListFilterLayout = 2130903042;
            
            // aapt resource value: 0x7f030003
            public const int loading = 2130903043;
            
            // aapt resource value: 0x7f030004
            public const int loadingimage = 2130903044;
            
            // aapt resource value: 0x7f030005
            public const int loadingprogress = 2130903045;
            
            // aapt resource value: 0x7f030006
            public const int MagazinesListViewItemLayout = 2130903046;
            
            // aapt resource value: 0x7f030007
            public const int Main = 2130903047;
            
            // aapt resource value: 0x7f030008
            public const int outline_entry = 2130903048;
            
            // aapt resource value: 0x7f030009
            public const int picker_entry = 2130903049;
            
            // aapt resource value: 0x7f03000a
            public const int print_dialog = 2130903050;
            
            // aapt resource value: 0x7f03000b
            public const int textentry = 2130903051;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        public partial class String {
            
            // aapt resource value: 0x7f050002
            public const int ApplicationName = 2131034114;
            
            // aapt resource value: 0x7f050001
            public const int Hello = 2131034113;
            
            // aapt resource value: 0x7f050033
            public const int accept = 2131034163;
            
            // aapt resource value: 0x7f050037
            public const int app_name = 2131034167;
            
            // aapt resource value: 0x7f050006
            public const int cancel = 2131034118;
            
            // aapt resource value: 0x7f05002c
            public const int cannot_open_buffer = 2131034156;
            
            // aapt resource value: 0x7f050029
            public const int cannot_open_document = 2131034153;
            
            // aapt resource value: 0x7f05002a
            public const int cannot_open_document_Reason = 2131034154;
            
            // aapt resource value: 0x7f05002b
            public const int cannot_open_file_Path = 2131034155;
            
            // aapt resource value: 0x7f05002f
            public const int choose_value = 2131034159;
            
            // aapt resource value: 0x7f050024
            public const int copied_to_clipboard = 2131034148;
            
            // aapt resource value: 0x7f050013
            public const int copy = 2131034131;
            
            // aapt resource value: 0x7f050034
            public const int copy_text = 2131034164;
            
            // aapt resource value: 0x7f050031
            public const int copy_text_to_the_clipboard = 2131034161;
            
            // aapt resource value: 0x7f050015
            public const int delete = 2131034133;
            
            // aapt resource value: 0x7f05001c
            public const int dismiss = 2131034140;
            
            // aapt resource value: 0x7f050028
            public const int document_has_changes_save_them_ = 2131034152;
            
            // aapt resource value: 0x7f050026
            public const int draw_annotation = 2131034150;
            
            // aapt resource value: 0x7f050018
            public const int edit_annotations = 2131034136;
            
            // aapt resource value: 0x7f05000c
            public const int enter_password = 2131034124;
            
            // aapt resource value: 0x7f050020
            public const int entering_reflow_mode = 2131034144;
            
            // aapt resource value: 0x7f05002d
            public const int fill_out_text_field = 2131034157;
            
            // aapt resource value: 0x7f050035
            public const int format_currently_not_supported = 2131034165;
            
            // aapt resource value: 0x7f050038
            public const int hello = 2131034168;
            
            // aapt resource value: 0x7f050016
            public const int highlight = 2131034134;
            
            // aapt resource value: 0x7f050019
            public const int ink = 2131034137;
            
            // aapt resource value: 0x7f050021
            public const int leaving_reflow_mode = 2131034145;
            
            // aapt resource value: 0x7f050000
            public const int library_name = 2131034112;
            
            // aapt resource value: 0x7f050032
            public const int more = 2131034162;
            
            // aapt resource value: 0x7f05001f
            public const int no = 2131034143;
            
            // aapt resource value: 0x7f050010
            public const int no_further_occurrences_found = 2131034128;
            
            // aapt resource value: 0x7f050005
            public const int no_media_hint = 2131034117;
            
            // aapt resource value: 0x7f050004
            public const int no_media_warning = 2131034116;
            
            // aapt resource value: 0x7f050025
            public const int no_text_selected = 2131034149;
            
            // aapt resource value: 0x7f050030
            public const int not_supported = 2131034160;
            
            // aapt resource value: 0x7f050027
            public const int nothing_to_save = 2131034151;
            
            // aapt resource value: 0x7f05002e
            public const int okay = 2131034158;
            
            // aapt resource value: 0x7f05000b
            public const int outline_title = 2131034123;
            
            // aapt resource value: 0x7f05001d
            public const int parent_directory = 2131034141;
            
            // aapt resource value: 0x7f05000a
            public const int picker_title_App_Ver_Dir = 2131034122;
            
            // aapt resource value: 0x7f05001b
            public const int print = 2131034139;
            
            // aapt resource value: 0x7f050022
            public const int print_failed = 2131034146;
            
            // aapt resource value: 0x7f05001a
            public const int save = 2131034138;
            
            // aapt resource value: 0x7f050012
            public const int search = 2131034130;
            
            // aapt resource value: 0x7f050007
            public const int search_backwards = 2131034119;
            
            // aapt resource value: 0x7f050009
            public const int search_document = 2131034121;
            
            // aapt resource value: 0x7f050008
            public const int search_forwards = 2131034120;
            
            // aapt resource value: 0x7f05000e
            public const int searching_ = 2131034126;
            
            // aapt resource value: 0x7f050011
            public const int select = 2131034129;
            
            // aapt resource value: 0x7f050023
            public const int select_text = 2131034147;
            
            // aapt resource value: 0x7f050014
            public const int strike_out = 2131034132;
            
            // aapt resource value: 0x7f05000d
            public const int text_not_found = 2131034125;
            
            // aapt resource value: 0x7f05000f
            public const int toggle_links = 2131034127;
            
            // aapt resource value: 0x7f050036
            public const int toggle_reflow_mode = 2131034166;
            
            // aapt resource value: 0x7f050017
            public const int underline = 2131034135;
            
            // aapt resource value: 0x7f050003
            public const int version = 2131034115;
            
            // aapt resource value: 0x7f05001e
            public const int yes = 2131034142;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
        
        public partial class Style {
            
            // aapt resource value: 0x7f070000
            public const int AppBaseTheme = 2131165184;
            
            // aapt resource value: 0x7f070005
            public const int MMActionBar_TitleTextStyle = 2131165189;
            
            // aapt resource value: 0x7f070004
            public const int MMActionBarTheme = 2131165188;
            
            // aapt resource value: 0x7f070002
            public const int Theme_MM = 2131165186;
            
            // aapt resource value: 0x7f070001
            public const int Theme_Splash = 2131165185;
            
            // aapt resource value: 0x7f070003
            public const int Theme_Transparent = 2131165187;
            
            // aapt resource value: 0x7f070007
            public const int TitleTextBlack = 2131165191;
            
            // aapt resource value: 0x7f070008
            public const int TitleTextGray = 2131165192;
            
            // aapt resource value: 0x7f070006
            public const int TitleTextRed = 2131165190;
            
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
        
        public partial class Styleable {
            
            // aapt resource value: { 0x7f01000c,0x7f01000d,0x7f01000e }
            public static int[] MMTextAttributes;
            
            // aapt resource value: 2
            public const int MMTextAttributes_text_font_color = 2;
            
            // aapt resource value: 0
            public const int MMTextAttributes_text_font_name = 0;
            
            // aapt resource value: 1
            public const int MMTextAttributes_text_font_size = 1;
            
            // aapt resource value: { 0x7f010000,0x7f010001,0x7f010002,0x7f010003,0x7f010004,0x7f010005,0x7f010006,0x7f010007,0x7f010008,0x7f010009,0x7f01000a,0x7f01000b }
            public static int[] ProgressWheel;
            
            // aapt resource value: 3
            public const int ProgressWheel_ahBarColor = 3;
            
            // aapt resource value: 11
            public const int ProgressWheel_ahBarLength = 11;
            
            // aapt resource value: 10
            public const int ProgressWheel_ahBarWidth = 10;
            
            // aapt resource value: 8
            public const int ProgressWheel_ahCircleColor = 8;
            
            // aapt resource value: 7
            public const int ProgressWheel_ahDelayMillis = 7;
            
            // aapt resource value: 9
            public const int ProgressWheel_ahRadius = 9;
            
            // aapt resource value: 4
            public const int ProgressWheel_ahRimColor = 4;
            
            // aapt resource value: 5
            public const int ProgressWheel_ahRimWidth = 5;
            
            // aapt resource value: 6
            public const int ProgressWheel_ahSpinSpeed = 6;
            
            // aapt resource value: 0
            public const int ProgressWheel_ahText = 0;
            
            // aapt resource value: 1
            public const int ProgressWheel_ahTextColor = 1;
            
            // aapt resource value: 2
            public const int ProgressWheel_ahTextSize = 2;
            
            static Styleable() {
                global::PelmeZo.Android.Resource.Styleable.MMTextAttributes = new int[3] {
                        2130771980,
                        2130771981,
                        2130771982};
                global::PelmeZo.Android.Resource.Styleable.ProgressWheel = new int[12] {
                        2130771968,
                        2130771969,
                        2130771970,
                        2130771971,
                        2130771972,
                        2130771973,
                        2130771974,
                        2130771975,
                        2130771976,
                        2130771977,
                        2130771978,
                        2130771979};
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable() {
            }
        }
    }
}
#pragma warning restore 1591
