/*
 * Gathers string constants in a static class with no state or methods, in two groups: ten image
 * file names whose members start with Flock, and a long run of one-character strings written with
 * hexadecimal escapes. Callers read them by name only. Each is const, so its value is compiled
 * into every assembly that uses it, and changing a value here has no effect on code built against
 * the old one until that code is rebuilt.
 */
namespace QuavoNo.Helpers.GrialHelpers
{
    /// <summary>
    /// Being static, the class cannot be instantiated or inherited, and its const members can also
    /// serve in attributes, switch case labels and other constant expressions.
    /// </summary>
    public static class GrialShapesFont
    {
        //Constants for QuavoNo
        public const string FlockHome = "Home.png";
        /// <summary>
        /// These values are plain file names, each ending in .png, not glyph characters, so they
        /// belong where an image name is expected rather than text.
        /// </summary>
        public const string FlockSearch = "Search.png";
        /// <summary>
        /// The member name and the file name differ here, so searching the assets by member name
        /// will not find this file; search by the value instead.
        /// </summary>
        public const string FlockUser = "CompanyProfile.png";
        public const string FlockActivityFeed = "ActivityFeed.png";
        public const string FlockInfo = "Info.png";
        public const string FlockLogo = "Icon.png";
        public const string FlockSession = "Schedule.png";
        public const string FlockSpeaker = "Speakers.png";
        public const string FlockAttendees = "Attendees.png";
        public const string FlockSponsor = "Sponsors.png";
        
        public const string AccountCircle = "\xE853" ;
        public const string ArrowDown = "\xE313" ;
        public const string ArrowLeft = "\xE314" ;
        public const string ArrowRight = "\xE315" ;
        public const string ArrowUp = "\xE316" ;
        public const string AttachFile = "\xE226" ;
        public const string Build = "\xE869" ;
        public const string BoldArrowDown = "\xE904" ;
        public const string BoldArrowLeft = "\xE90C" ;
        public const string BoldArrowRight = "\xE90D" ;
        public const string BoldArrowUp = "\xE90E" ;
        public const string CardAmericaExpress = "\xE90F" ;
        public const string CardGiftcard = "\xE8F6" ;
        public const string CardMastercard = "\xE911" ;
        public const string CardPaypal = "\xE912" ;
        public const string CardVisa = "\xE913" ;
        public const string Carousel = "\xE8EB" ;
        public const string Certificate = "\xE901" ;
        public const string ChatBubble = "\xE0CA" ;
        public const string Check = "\xE5CA" ;
        public const string CheckBox = "\xE834" ;
        public const string CheckCircle = "\xE86C" ;
        public const string Circle = "\xE902" ;
        public const string Close = "\xE5CD" ;
        public const string Code = "\xE86F" ;
        public const string ColorPalette = "\xE3B7" ;
        public const string Copy = "\xE14D" ;
        public const string Create = "\xE150" ;
        public const string CreditCard = "\xE870" ;
        public const string CurrentLandscape = "\xE0D3" ;
        public const string CurrentPortrait = "\xE0D4" ;
        public const string Cut = "\xE14E" ;
        public const string Dashboard = "\xE871" ;
        public const string DesktopMac = "\xE30B" ;
        public const string DesktopWindows = "\xE30C" ;
        public const string Email = "\xE0BE" ;
        public const string Error = "\xE910" ;
        public const string Event = "\xE878" ;
        public const string Eye = "\xE417" ;
        public const string Favorite = "\xE87D" ;
        public const string FavoriteBorder = "\xE87E" ;
        public const string FlashOn = "\xE3E7" ;
        public const string Folder = "\xE2C7" ;
        public const string FolderOpen = "\xE2C8" ;
        public const string Forum = "\xE926" ;
        public const string Group = "\xE7EF" ;
        public const string Help = "\xE887" ;
        public const string Hexagon = "\xE903" ;
        public const string Hourglass = "\xE88C" ;
        public const string InsertFile = "\xE24D" ;
        public const string InsertPhoto = "\xE251" ;
        public const string Label = "\xE892" ;
        public const string List = "\xE896" ;
        public const string LocalMovies = "\xE54D" ;
        public const string Lock = "\xE897" ;
        public const string LogoAndroid = "\xE859" ;
        public const string LogoApple = "\xE954" ;
        public const string LogoGrial = "\xE933" ;
        public const string LogoWindows = "\xE934" ;
        public const string Loop = "\xE028" ;
        public const string Menu = "\xE5D2" ;
        public const string Module = "\xE8F0" ;
        public const string Music = "\xE405" ;
        public const string Notifications = "\xE914" ;
        public const string OutlineCircle = "\xE905" ;
        public const string OutlineCircles = "\xE906" ;
        public const string OutlineThinCircle = "\xE907" ;
        public const string Paste = "\xE14F" ;
        public const string Person = "\xE7FD" ;
        public const string PhoneAndroid = "\xE324" ;
        public const string PhoneIphone = "\xE325" ;
        public const string PhotoCamera = "\xE412" ;
        public const string Place = "\xE55F" ;
        public const string Power = "\xE8AC" ;
        public const string Public = "\xE80B" ;
        public const string QueryBuilder = "\xE8AE" ;
        public const string RoundOutlineRectangle = "\xE908" ;
        public const string RoundRectangle = "\xE909" ;
        public const string RoundedRectangle = "\xE90A" ;
        public const string School = "\xE80C" ;
        public const string Search = "\xE8B6" ;
        public const string Send = "\xE163" ;
        public const string Settings = "\xE8B8" ;
        public const string SettingsApplications = "\xE8B9" ;
        public const string SettingsRestore = "\xE8BA" ;
        public const string Share = "\xE80D" ;
        public const string ShoppingCart = "\xE8CC" ;
        public const string SocialFacebook = "\xE93F" ;
        public const string SocialFacebookVariant = "\xE940" ;
        public const string SocialGooglePlus = "\xE941" ;
        public const string SocialInstagram = "\xE942" ;
        public const string SocialLinkedin = "\xE943" ;
        public const string SocialTwitter = "\xE944" ;
        public const string SocialVimeo = "\xE945" ;
        public const string SocialWhatsapp = "\xE946" ;
        /// <summary>
        /// SocialYoutube has a higher value than SocialYoutubeVariant, while in the Facebook pair
        /// the variant is the higher one, so never derive one member from another by offsetting its
        /// code.
        /// </summary>
        public const string SocialYoutube = "\xE948" ;
        public const string SocialYoutubeVariant = "\xE947" ;
        public const string Star = "\xE838" ;
        public const string StarBorder = "\xE83A" ;
        public const string StarHalf = "\xE839" ;
        /// <summary>
        /// Storage and Tasks hold the same value. Code that compares a string against these
        /// constants cannot tell which member produced it, and a switch using both as case labels
        /// will not compile, because the labels would be duplicates.
        /// </summary>
        public const string Storage = "\xE1DB" ;
        public const string Tab = "\xE8D8" ;
        public const string TabletAndroid = "\xE330" ;
        public const string TabletMac = "\xE331" ;
        public const string Tasks = "\xE1DB" ;
        public const string Triangle = "\xE90B" ;
        public const string Tune = "\xE429" ;
        public const string Warning = "\xE915" ;
        public const string WebAsset = "\xE069" ;
        public const string Whatshot = "\xE029" ;
        public const string ZoomIn = "\xE8FF" ;
        public const string ZoomOut = "\xE900" ;
        /// <summary>
        /// The members from here to the end come after ZoomOut rather than in name order, and take
        /// consecutive values from E916 through E91D. Check any new member against every value
        /// above so that it does not repeat one.
        /// </summary>
        public const string IpadStrokeDevice = "\xE916" ;
        public const string IphoneStrokeDevice = "\xE917" ;
        public const string AndroidPhoneStrokeDevice = "\xE918" ;
        public const string AndroidTabletStrokeDevice = "\xE919" ;
        public const string LogoLottie = "\xE91A" ;
        public const string LogoVisualStudio = "\xE91B" ;
        public const string LogoXamarinStudio = "\xE91C" ;
        public const string LogoUxdivers = "\xE91D" ;
    }
}
