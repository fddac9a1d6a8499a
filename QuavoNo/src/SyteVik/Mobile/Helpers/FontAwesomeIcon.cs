namespace SyteVik.Mobile.Helpers
{
	/// <summary>
	/// Every value here is a single UTF-16 char in the Unicode Private Use Area, so it only draws
	/// the intended icon when the element's font family is set to the icon font; in any other font
	/// it renders as a box, a blank or some unrelated glyph. Because these are const fields,
	/// callers compile the literal into their own assemblies, so changing a value here has no
	/// effect on other projects until they are rebuilt. Several names share one code point on
	/// purpose; each is an alias for the same glyph, so editing one of them does not change the
	/// others.
	/// </summary>
	public static class FontAwesomeIcon
	{        
        /// <summary>
        /// Entries are ordered by ordinal, case-sensitive comparison of the names, so a digit sorts
        /// before any letter and this entry comes first. Uppercase letters also sort before
        /// lowercase, which is why FaHSquare sits above FaHackerNews; a new entry should follow the
        /// same order so it can be found.
        /// </summary>
        public const string Fa500Px = "\uf26e";
        /// <summary>
        /// Here the outline form is the filled code plus one (f2b9 to f2ba), and the same holds for
        /// the address card and id card pairs. This is not a general rule in the table, so an "O"
        /// code must always be looked up by name rather than computed from the filled one.
        /// </summary>
        public const string FaAddressBook = "\uf2b9";
        public const string FaAddressBookO = "\uf2ba";
        public const string FaAddressCard = "\uf2bb";
        public const string FaAddressCardO = "\uf2bc";
        public const string FaAdjust = "\uf042";
        public const string FaAdn = "\uf170";
        /// <summary>
        /// The four alignment codes are consecutive in the order Left f036, Center f037, Right
        /// f038, Justify f039. That order differs from the alphabetical listing here, so a loop
        /// over the code range would not visit them in name order.
        /// </summary>
        public const string FaAlignCenter = "\uf037";
        public const string FaAlignJustify = "\uf039";
        public const string FaAlignLeft = "\uf036";
        public const string FaAlignRight = "\uf038";
        public const string FaAmazon = "\uf270";
        public const string FaAmbulance = "\uf0f9";
        public const string FaAmericanSignLanguageInterpreting = "\uf2a3";
        public const string FaAnchor = "\uf13d";
        public const string FaAndroid = "\uf17b";
        public const string FaAngellist = "\uf209";
        /// <summary>
        /// The eight angle codes form one block: the double forms run Left f100, Right f101, Up
        /// f102, Down f103, then the single forms repeat that direction order from f104 to f107.
        /// Adding 4 to a double code gives the single one, for example f101 to f105 for right.
        /// </summary>
        public const string FaAngleDoubleDown = "\uf103";
        public const string FaAngleDoubleLeft = "\uf100";
        public const string FaAngleDoubleRight = "\uf101";
        public const string FaAngleDoubleUp = "\uf102";
        public const string FaAngleDown = "\uf107";
        public const string FaAngleLeft = "\uf104";
        public const string FaAngleRight = "\uf105";
        public const string FaAngleUp = "\uf106";
        public const string FaApple = "\uf179";
        public const string FaArchive = "\uf187";
        public const string FaAreaChart = "\uf1fe";
        /// <summary>
        /// The filled circle arrows are consecutive, Left f0a8, Right f0a9, Up f0aa, Down f0ab, but
        /// their outline forms are scattered: ODown f01a and OUp f01b sit far below, while ORight
        /// f18e and OLeft f190 sit far above. No offset maps one set to the other.
        /// </summary>
        public const string FaArrowCircleDown = "\uf0ab";
        public const string FaArrowCircleLeft = "\uf0a8";
        public const string FaArrowCircleODown = "\uf01a";
        public const string FaArrowCircleOLeft = "\uf190";
        public const string FaArrowCircleORight = "\uf18e";
        public const string FaArrowCircleOUp = "\uf01b";
        public const string FaArrowCircleRight = "\uf0a9";
        public const string FaArrowCircleUp = "\uf0aa";
        /// <summary>
        /// The plain arrows follow Left, Right, Up, Down from f060 to f063, the same direction
        /// order as the filled circle arrows and the angles, so code that steps through a direction
        /// block can rely on that order for these three groups.
        /// </summary>
        public const string FaArrowDown = "\uf063";
        public const string FaArrowLeft = "\uf060";
        public const string FaArrowRight = "\uf061";
        public const string FaArrowUp = "\uf062";
        /// <summary>
        /// The multi-direction arrows do not form a block: FaArrows is f047, FaArrowsV f07d,
        /// FaArrowsH f07e and FaArrowsAlt f0b2. Note that V has the lower code of the two, the
        /// reverse of the name order.
        /// </summary>
        public const string FaArrows = "\uf047";
        public const string FaArrowsAlt = "\uf0b2";
        public const string FaArrowsH = "\uf07e";
        public const string FaArrowsV = "\uf07d";
        /// <summary>
        /// Same code as FaAmericanSignLanguageInterpreting; both names draw one glyph.
        /// </summary>
        public const string FaAslInterpreting = "\uf2a3";
        public const string FaAssistiveListeningSystems = "\uf2a2";
        public const string FaAsterisk = "\uf069";
        public const string FaAt = "\uf1fa";
        public const string FaAudioDescription = "\uf29e";
        /// <summary>
        /// Same code as FaCar; keep the two equal if either is changed.
        /// </summary>
        public const string FaAutomobile = "\uf1b9";
        /// <summary>
        /// The media transport codes sit close together: StepBackward f048, FastBackward f049,
        /// Backward f04a, Play f04b, Pause f04c, Stop f04d, Forward f04e, then FastForward f050,
        /// StepForward f051 and Eject f052. Among these names f04f is skipped, so treating the run
        /// as contiguous would be wrong.
        /// </summary>
        public const string FaBackward = "\uf04a";
        public const string FaBalanceScale = "\uf24e";
        public const string FaBan = "\uf05e";
        public const string FaBandcamp = "\uf2d5";
        public const string FaBank = "\uf19c";
        public const string FaBarChart = "\uf080";
        /// <summary>
        /// Shares its code with FaBarChart, so both names show the same glyph.
        /// </summary>
        public const string FaBarChartO = "\uf080";
        public const string FaBarcode = "\uf02a";
        public const string FaBars = "\uf0c9";
        public const string FaBath = "\uf2cd";
        /// <summary>
        /// Alias of FaBath and FaS15; all three use one code point.
        /// </summary>
        public const string FaBathtub = "\uf2cd";
        public const string FaBattery = "\uf240";
        /// <summary>
        /// The numbered battery names run opposite to the code points: 0 takes the highest code and
        /// 4 the lowest, so 4 equals FaBattery and FaBatteryFull.
        /// </summary>
        public const string FaBattery0 = "\uf244";
        public const string FaBattery1 = "\uf243";
        public const string FaBattery2 = "\uf242";
        public const string FaBattery3 = "\uf241";
        public const string FaBattery4 = "\uf240";
        /// <summary>
        /// The named battery levels repeat the numbered ones: Empty matches 0, Quarter 1, Half 2,
        /// ThreeQuarters 3, Full 4.
        /// </summary>
        public const string FaBatteryEmpty = "\uf244";
        public const string FaBatteryFull = "\uf240";
        public const string FaBatteryHalf = "\uf242";
        public const string FaBatteryQuarter = "\uf243";
        public const string FaBatteryThreeQuarters = "\uf241";
        public const string FaBed = "\uf236";
        public const string FaBeer = "\uf0fc";
        public const string FaBehance = "\uf1b4";
        public const string FaBehanceSquare = "\uf1b5";
        /// <summary>
        /// FaBell and FaBellO are far apart (f0f3 and f0a2), while the slashed pair is adjacent
        /// with the outline last (f1f6 and f1f7). So the pattern between a filled name and its "O"
        /// name changes even within one icon family.
        /// </summary>
        public const string FaBell = "\uf0f3";
        public const string FaBellO = "\uf0a2";
        public const string FaBellSlash = "\uf1f6";
        public const string FaBellSlashO = "\uf1f7";
        public const string FaBicycle = "\uf206";
        public const string FaBinoculars = "\uf1e5";
        public const string FaBirthdayCake = "\uf1fd";
        public const string FaBitbucket = "\uf171";
        public const string FaBitbucketSquare = "\uf172";
        public const string FaBitcoin = "\uf15a";
        public const string FaBlackTie = "\uf27e";
        public const string FaBlind = "\uf29d";
        public const string FaBluetooth = "\uf293";
        public const string FaBluetoothB = "\uf294";
        /// <summary>
        /// The text style codes run Font f031, Bold f032, Italic f033, TextHeight f034, TextWidth
        /// f035. Strikethrough f0cc and Underline f0cd form a separate pair, with Strikethrough
        /// first even though Underline might be expected next to Bold and Italic.
        /// </summary>
        public const string FaBold = "\uf032";
        public const string FaBolt = "\uf0e7";
        public const string FaBomb = "\uf1e2";
        /// <summary>
        /// FaBook f02d and FaBookmark f02e are adjacent, but FaBookmarkO is at f097, well away from
        /// the filled bookmark, so it cannot be reached by stepping from either neighbour.
        /// </summary>
        public const string FaBook = "\uf02d";
        public const string FaBookmark = "\uf02e";
        public const string FaBookmarkO = "\uf097";
        public const string FaBraille = "\uf2a1";
        public const string FaBriefcase = "\uf0b1";
        /// <summary>
        /// Same glyph as FaBitcoin.
        /// </summary>
        public const string FaBtc = "\uf15a";
        public const string FaBug = "\uf188";
        public const string FaBuilding = "\uf1ad";
        public const string FaBuildingO = "\uf0f7";
        public const string FaBullhorn = "\uf0a1";
        public const string FaBullseye = "\uf140";
        public const string FaBus = "\uf207";
        public const string FaBuysellads = "\uf20d";
        public const string FaCab = "\uf1ba";
        public const string FaCalculator = "\uf1ec";
        /// <summary>
        /// The four calendar actions exist only in outline form and are consecutive: PlusO f271,
        /// MinusO f272, TimesO f273, CheckO f274. The plain calendar is f073 and its outline is
        /// f133; no filled version of the four action names is defined here.
        /// </summary>
        public const string FaCalendar = "\uf073";
        public const string FaCalendarCheckO = "\uf274";
        public const string FaCalendarMinusO = "\uf272";
        public const string FaCalendarO = "\uf133";
        public const string FaCalendarPlusO = "\uf271";
        public const string FaCalendarTimesO = "\uf273";
        public const string FaCamera = "\uf030";
        public const string FaCameraRetro = "\uf083";
        /// <summary>
        /// Same code as FaAutomobile.
        /// </summary>
        public const string FaCar = "\uf1b9";
        /// <summary>
        /// The caret codes run Down f0d7, Up f0d8, Left f0d9, Right f0da. The boxed caret outlines
        /// below do not follow that order: Down f150, Up f151 and Right f152 are together, but Left
        /// is at f191.
        /// </summary>
        public const string FaCaretDown = "\uf0d7";
        public const string FaCaretLeft = "\uf0d9";
        public const string FaCaretRight = "\uf0da";
        public const string FaCaretSquareODown = "\uf150";
        public const string FaCaretSquareOLeft = "\uf191";
        public const string FaCaretSquareORight = "\uf152";
        public const string FaCaretSquareOUp = "\uf151";
        public const string FaCaretUp = "\uf0d8";
        /// <summary>
        /// FaCartPlus f217 precedes FaCartArrowDown f218 in code order, the reverse of their place
        /// in this name-sorted list.
        /// </summary>
        public const string FaCartArrowDown = "\uf218";
        public const string FaCartPlus = "\uf217";
        public const string FaCc = "\uf20a";
        public const string FaCcAmex = "\uf1f3";
        public const string FaCcDinersClub = "\uf24c";
        public const string FaCcDiscover = "\uf1f2";
        public const string FaCcJcb = "\uf24b";
        public const string FaCcMastercard = "\uf1f1";
        public const string FaCcPaypal = "\uf1f4";
        public const string FaCcStripe = "\uf1f5";
        public const string FaCcVisa = "\uf1f0";
        public const string FaCertificate = "\uf0a3";
        /// <summary>
        /// Same code as FaLink.
        /// </summary>
        public const string FaChain = "\uf0c1";
        /// <summary>
        /// Same code as FaUnlink.
        /// </summary>
        public const string FaChainBroken = "\uf127";
        /// <summary>
        /// The check family is spread out: Check f00c, CheckCircle f058, CheckCircleO f05d,
        /// CheckSquare f14a and CheckSquareO f046. The square outline has a lower code than the
        /// filled square, unlike the circle pair.
        /// </summary>
        public const string FaCheck = "\uf00c";
        public const string FaCheckCircle = "\uf058";
        public const string FaCheckCircleO = "\uf05d";
        public const string FaCheckSquare = "\uf14a";
        public const string FaCheckSquareO = "\uf046";
        /// <summary>
        /// The circled chevrons are consecutive as Left f137, Right f138, Up f139, Down f13a. The
        /// plain chevrons split in two pairs: Left f053 and Right f054, then Up f077 and Down f078.
        /// </summary>
        public const string FaChevronCircleDown = "\uf13a";
        public const string FaChevronCircleLeft = "\uf137";
        public const string FaChevronCircleRight = "\uf138";
        public const string FaChevronCircleUp = "\uf139";
        public const string FaChevronDown = "\uf078";
        public const string FaChevronLeft = "\uf053";
        public const string FaChevronRight = "\uf054";
        public const string FaChevronUp = "\uf077";
        public const string FaChild = "\uf1ae";
        public const string FaChrome = "\uf268";
        /// <summary>
        /// Four circle shapes have unrelated codes: Circle f111, CircleO f10c, CircleONotch f1ce
        /// and CircleThin f1db. CircleONotch is a separate glyph, not the outline plus a modifier.
        /// </summary>
        public const string FaCircle = "\uf111";
        public const string FaCircleO = "\uf10c";
        public const string FaCircleONotch = "\uf1ce";
        public const string FaCircleThin = "\uf1db";
        public const string FaClipboard = "\uf0ea";
        /// <summary>
        /// Only an outline form of the clock is defined; there is no FaClockO counterpart without
        /// the suffix in this table, so code that strips "O" from a name to find the filled icon
        /// would find nothing here.
        /// </summary>
        public const string FaClockO = "\uf017";
        public const string FaClone = "\uf24d";
        /// <summary>
        /// Same code as FaRemove and FaTimes.
        /// </summary>
        public const string FaClose = "\uf00d";
        /// <summary>
        /// The cloud transfer pair is adjacent, CloudDownload f0ed then CloudUpload f0ee, but the
        /// plain Download f019 and Upload f093 are unrelated codes, so the cloud and plain forms
        /// cannot be mapped by offset.
        /// </summary>
        public const string FaCloud = "\uf0c2";
        public const string FaCloudDownload = "\uf0ed";
        public const string FaCloudUpload = "\uf0ee";
        /// <summary>
        /// One code point is shared by FaCny, FaJpy, FaRmb and FaYen.
        /// </summary>
        public const string FaCny = "\uf157";
        public const string FaCode = "\uf121";
        public const string FaCodeFork = "\uf126";
        public const string FaCodepen = "\uf1cb";
        public const string FaCodiepie = "\uf284";
        public const string FaCoffee = "\uf0f4";
        public const string FaCog = "\uf013";
        public const string FaCogs = "\uf085";
        public const string FaColumns = "\uf0db";
        /// <summary>
        /// The comment family pairs filled and outline like this: Comment f075 with CommentO f0e5,
        /// Comments f086 with CommentsO f0e6, and Commenting f27a with CommentingO f27b. Only the
        /// last pair is adjacent.
        /// </summary>
        public const string FaComment = "\uf075";
        public const string FaCommentO = "\uf0e5";
        public const string FaCommenting = "\uf27a";
        public const string FaCommentingO = "\uf27b";
        public const string FaComments = "\uf086";
        public const string FaCommentsO = "\uf0e6";
        public const string FaCompass = "\uf14e";
        /// <summary>
        /// FaCompress f066 is one above FaExpand f065, so the two codes are neighbours even though
        /// the names sit far apart in this list.
        /// </summary>
        public const string FaCompress = "\uf066";
        public const string FaConnectdevelop = "\uf20e";
        public const string FaContao = "\uf26d";
        /// <summary>
        /// Same code as FaFilesO.
        /// </summary>
        public const string FaCopy = "\uf0c5";
        public const string FaCopyright = "\uf1f9";
        public const string FaCreativeCommons = "\uf25e";
        public const string FaCreditCard = "\uf09d";
        public const string FaCreditCardAlt = "\uf283";
        public const string FaCrop = "\uf125";
        public const string FaCrosshairs = "\uf05b";
        public const string FaCss3 = "\uf13c";
        public const string FaCube = "\uf1b2";
        public const string FaCubes = "\uf1b3";
        /// <summary>
        /// Same code as FaScissors.
        /// </summary>
        public const string FaCut = "\uf0c4";
        public const string FaCutlery = "\uf0f5";
        /// <summary>
        /// Same code as FaTachometer.
        /// </summary>
        public const string FaDashboard = "\uf0e4";
        public const string FaDashcube = "\uf210";
        public const string FaDatabase = "\uf1c0";
        public const string FaDeaf = "\uf2a4";
        /// <summary>
        /// FaDeaf, FaDeafness and FaHardOfHearing all map to one glyph.
        /// </summary>
        public const string FaDeafness = "\uf2a4";
        /// <summary>
        /// Same code as FaOutdent.
        /// </summary>
        public const string FaDedent = "\uf03b";
        public const string FaDelicious = "\uf1a5";
        public const string FaDesktop = "\uf108";
        public const string FaDeviantart = "\uf1bd";
        public const string FaDiamond = "\uf219";
        public const string FaDigg = "\uf1a6";
        /// <summary>
        /// Same code as FaUsd.
        /// </summary>
        public const string FaDollar = "\uf155";
        /// <summary>
        /// As with the clock, only the outline form of the dot circle is defined here.
        /// </summary>
        public const string FaDotCircleO = "\uf192";
        public const string FaDownload = "\uf019";
        public const string FaDribbble = "\uf17d";
        /// <summary>
        /// Same codes as FaIdCard and FaIdCardO, one for each of these two names.
        /// </summary>
        public const string FaDriversLicense = "\uf2c2";
        public const string FaDriversLicenseO = "\uf2c3";
        public const string FaDropbox = "\uf16b";
        public const string FaDrupal = "\uf1a9";
        public const string FaEdge = "\uf282";
        /// <summary>
        /// Same code as FaPencilSquareO.
        /// </summary>
        public const string FaEdit = "\uf044";
        public const string FaEercast = "\uf2da";
        public const string FaEject = "\uf052";
        /// <summary>
        /// The two ellipsis codes are adjacent, horizontal f141 and vertical f142.
        /// </summary>
        public const string FaEllipsisH = "\uf141";
        public const string FaEllipsisV = "\uf142";
        public const string FaEmpire = "\uf1d1";
        /// <summary>
        /// Envelope f0e0 and EnvelopeO f003 are far apart, while EnvelopeOpen f2b6 and
        /// EnvelopeOpenO f2b7 are adjacent. EnvelopeSquare at f199 has no outline form here.
        /// </summary>
        public const string FaEnvelope = "\uf0e0";
        public const string FaEnvelopeO = "\uf003";
        public const string FaEnvelopeOpen = "\uf2b6";
        public const string FaEnvelopeOpenO = "\uf2b7";
        public const string FaEnvelopeSquare = "\uf199";
        public const string FaEnvira = "\uf299";
        public const string FaEraser = "\uf12d";
        public const string FaEtsy = "\uf2d7";
        public const string FaEur = "\uf153";
        /// <summary>
        /// Same glyph as FaEur.
        /// </summary>
        public const string FaEuro = "\uf153";
        public const string FaExchange = "\uf0ec";
        /// <summary>
        /// The three exclamation forms are unrelated codes: Exclamation f12a, ExclamationCircle
        /// f06a and ExclamationTriangle f071, the last of which is also reached through FaWarning.
        /// </summary>
        public const string FaExclamation = "\uf12a";
        public const string FaExclamationCircle = "\uf06a";
        public const string FaExclamationTriangle = "\uf071";
        public const string FaExpand = "\uf065";
        public const string FaExpeditedssl = "\uf23e";
        /// <summary>
        /// FaExternalLink f08e and FaExternalLinkSquare f14c have no numeric link between them.
        /// </summary>
        public const string FaExternalLink = "\uf08e";
        public const string FaExternalLinkSquare = "\uf14c";
        /// <summary>
        /// FaEye is f06e and FaEyeSlash is f070, so the slashed eye is two above the open eye, not
        /// one.
        /// </summary>
        public const string FaEye = "\uf06e";
        public const string FaEyeSlash = "\uf070";
        public const string FaEyedropper = "\uf1fb";
        /// <summary>
        /// Same code as FaFontAwesome.
        /// </summary>
        public const string FaFa = "\uf2b4";
        public const string FaFacebook = "\uf09a";
        /// <summary>
        /// Same code as FaFacebook.
        /// </summary>
        public const string FaFacebookF = "\uf09a";
        public const string FaFacebookOfficial = "\uf230";
        public const string FaFacebookSquare = "\uf082";
        public const string FaFastBackward = "\uf049";
        public const string FaFastForward = "\uf050";
        public const string FaFax = "\uf1ac";
        /// <summary>
        /// Same code as FaRss.
        /// </summary>
        public const string FaFeed = "\uf09e";
        public const string FaFemale = "\uf182";
        public const string FaFighterJet = "\uf0fb";
        /// <summary>
        /// The plain file and text file filled forms are adjacent (f15b and f15c), while their
        /// outline forms FaFileO f016 and FaFileTextO f0f6 are far below and not adjacent to each
        /// other.
        /// </summary>
        public const string FaFile = "\uf15b";
        public const string FaFileArchiveO = "\uf1c6";
        public const string FaFileAudioO = "\uf1c7";
        public const string FaFileCodeO = "\uf1c9";
        public const string FaFileExcelO = "\uf1c3";
        /// <summary>
        /// The image, photo and picture file names share one code point; the movie and video names
        /// share another, as do audio and sound, and archive and zip.
        /// </summary>
        public const string FaFileImageO = "\uf1c5";
        public const string FaFileMovieO = "\uf1c8";
        public const string FaFileO = "\uf016";
        /// <summary>
        /// The typed outline file icons take one code each from FaFilePdfO at f1c1 through
        /// FaFileCodeO at f1c9, in the order Pdf, Word, Excel, Powerpoint, Image, Archive, Audio,
        /// Movie, Code. The alias names for image, sound, video and zip reuse codes inside that run
        /// instead of adding new ones.
        /// </summary>
        public const string FaFilePdfO = "\uf1c1";
        public const string FaFilePhotoO = "\uf1c5";
        public const string FaFilePictureO = "\uf1c5";
        public const string FaFilePowerpointO = "\uf1c4";
        public const string FaFileSoundO = "\uf1c7";
        public const string FaFileText = "\uf15c";
        public const string FaFileTextO = "\uf0f6";
        public const string FaFileVideoO = "\uf1c8";
        public const string FaFileWordO = "\uf1c2";
        public const string FaFileZipO = "\uf1c6";
        public const string FaFilesO = "\uf0c5";
        public const string FaFilm = "\uf008";
        public const string FaFilter = "\uf0b0";
        public const string FaFire = "\uf06d";
        public const string FaFireExtinguisher = "\uf134";
        public const string FaFirefox = "\uf269";
        public const string FaFirstOrder = "\uf2b0";
        /// <summary>
        /// FaFlag f024 stands alone, while its outline FaFlagO f11d and FaFlagCheckered f11e are
        /// adjacent to each other.
        /// </summary>
        public const string FaFlag = "\uf024";
        public const string FaFlagCheckered = "\uf11e";
        public const string FaFlagO = "\uf11d";
        /// <summary>
        /// Same code as FaBolt.
        /// </summary>
        public const string FaFlash = "\uf0e7";
        public const string FaFlask = "\uf0c3";
        public const string FaFlickr = "\uf16e";
        /// <summary>
        /// Same code as FaSave.
        /// </summary>
        public const string FaFloppyO = "\uf0c7";
        /// <summary>
        /// The filled folders are adjacent (Folder f07b, FolderOpen f07c) and so are the outlines
        /// (FolderO f114, FolderOpenO f115). In each pair the open form is the closed form plus
        /// one.
        /// </summary>
        public const string FaFolder = "\uf07b";
        public const string FaFolderO = "\uf114";
        public const string FaFolderOpen = "\uf07c";
        public const string FaFolderOpenO = "\uf115";
        public const string FaFont = "\uf031";
        public const string FaFontAwesome = "\uf2b4";
        public const string FaFonticons = "\uf280";
        public const string FaFortAwesome = "\uf286";
        public const string FaForumbee = "\uf211";
        public const string FaForward = "\uf04e";
        public const string FaFoursquare = "\uf180";
        public const string FaFreeCodeCamp = "\uf2c5";
        /// <summary>
        /// The three faces are consecutive as SmileO f118, FrownO f119, MehO f11a, and all three
        /// exist only in outline form here.
        /// </summary>
        public const string FaFrownO = "\uf119";
        /// <summary>
        /// Same code as FaSoccerBallO.
        /// </summary>
        public const string FaFutbolO = "\uf1e3";
        /// <summary>
        /// FaGamepad f11b sits directly after the three faces, with FaKeyboardO following at f11c.
        /// </summary>
        public const string FaGamepad = "\uf11b";
        public const string FaGavel = "\uf0e3";
        /// <summary>
        /// The currency codes form one run: Eur f153, Gbp f154, Usd f155, Inr f156, Jpy f157, Rub
        /// f158, Krw f159 and Btc f15a. Every alias for those currencies reuses a code from this
        /// run, while Try f195 and Ils f20b sit outside it.
        /// </summary>
        public const string FaGbp = "\uf154";
        /// <summary>
        /// Same code as FaEmpire.
        /// </summary>
        public const string FaGe = "\uf1d1";
        /// <summary>
        /// FaGear and FaGears match FaCog and FaCogs.
        /// </summary>
        public const string FaGear = "\uf013";
        public const string FaGears = "\uf085";
        public const string FaGenderless = "\uf22d";
        public const string FaGetPocket = "\uf265";
        public const string FaGg = "\uf260";
        public const string FaGgCircle = "\uf261";
        public const string FaGift = "\uf06b";
        public const string FaGit = "\uf1d3";
        public const string FaGitSquare = "\uf1d2";
        public const string FaGithub = "\uf09b";
        public const string FaGithubAlt = "\uf113";
        public const string FaGithubSquare = "\uf092";
        public const string FaGitlab = "\uf296";
        /// <summary>
        /// Same code as FaGratipay.
        /// </summary>
        public const string FaGittip = "\uf184";
        public const string FaGlass = "\uf000";
        public const string FaGlide = "\uf2a5";
        public const string FaGlideG = "\uf2a6";
        public const string FaGlobe = "\uf0ac";
        public const string FaGoogle = "\uf1a0";
        public const string FaGooglePlus = "\uf0d5";
        public const string FaGooglePlusCircle = "\uf2b3";
        /// <summary>
        /// Same code as FaGooglePlusCircle.
        /// </summary>
        public const string FaGooglePlusOfficial = "\uf2b3";
        public const string FaGooglePlusSquare = "\uf0d4";
        public const string FaGoogleWallet = "\uf1ee";
        public const string FaGraduationCap = "\uf19d";
        public const string FaGratipay = "\uf184";
        public const string FaGrav = "\uf2d6";
        /// <summary>
        /// Same code as FaUsers.
        /// </summary>
        public const string FaGroup = "\uf0c0";
        /// <summary>
        /// This entry is placed by ordinal order: the uppercase S after H sorts before the
        /// lowercase a in FaHackerNews.
        /// </summary>
        public const string FaHSquare = "\uf0fd";
        public const string FaHackerNews = "\uf1d4";
        /// <summary>
        /// Same code as FaHandRockO; likewise FaHandPaperO and FaHandStopO share a code.
        /// </summary>
        public const string FaHandGrabO = "\uf255";
        /// <summary>
        /// The outline hand gestures run RockO f255, PaperO f256, ScissorsO f257, LizardO f258,
        /// SpockO f259, PointerO f25a, PeaceO f25b. The grab and stop aliases reuse the rock and
        /// paper codes.
        /// </summary>
        public const string FaHandLizardO = "\uf258";
        /// <summary>
        /// The pointing hands are consecutive in the order Right f0a4, Left f0a5, Up f0a6, Down
        /// f0a7, which is a different direction order from the arrows and angles.
        /// </summary>
        public const string FaHandODown = "\uf0a7";
        public const string FaHandOLeft = "\uf0a5";
        public const string FaHandORight = "\uf0a4";
        public const string FaHandOUp = "\uf0a6";
        public const string FaHandPaperO = "\uf256";
        public const string FaHandPeaceO = "\uf25b";
        public const string FaHandPointerO = "\uf25a";
        public const string FaHandRockO = "\uf255";
        public const string FaHandScissorsO = "\uf257";
        public const string FaHandSpockO = "\uf259";
        public const string FaHandStopO = "\uf256";
        public const string FaHandshakeO = "\uf2b5";
        public const string FaHardOfHearing = "\uf2a4";
        public const string FaHashtag = "\uf292";
        public const string FaHddO = "\uf0a0";
        public const string FaHeader = "\uf1dc";
        public const string FaHeadphones = "\uf025";
        /// <summary>
        /// FaHeart f004 and FaHeartO f08a are far apart, whereas FaStar f005 and FaStarO f006 are
        /// adjacent, so even two neighbouring filled codes do not share an outline pattern.
        /// </summary>
        public const string FaHeart = "\uf004";
        public const string FaHeartO = "\uf08a";
        public const string FaHeartbeat = "\uf21e";
        public const string FaHistory = "\uf1da";
        public const string FaHome = "\uf015";
        public const string FaHospitalO = "\uf0f8";
        /// <summary>
        /// Same code as FaBed.
        /// </summary>
        public const string FaHotel = "\uf236";
        public const string FaHourglass = "\uf254";
        /// <summary>
        /// The numbered hourglass names follow the codes upward: 1 is Start, 2 is Half and 3 is
        /// End.
        /// </summary>
        public const string FaHourglass1 = "\uf251";
        public const string FaHourglass2 = "\uf252";
        public const string FaHourglass3 = "\uf253";
        public const string FaHourglassEnd = "\uf253";
        public const string FaHourglassHalf = "\uf252";
        /// <summary>
        /// The outline hourglass is f250, directly below the start code f251, and FaHourglass
        /// itself is f254, one above the end code f253; the five hourglass codes form one unbroken
        /// run from f250 to f254.
        /// </summary>
        public const string FaHourglassO = "\uf250";
        public const string FaHourglassStart = "\uf251";
        public const string FaHouzz = "\uf27c";
        public const string FaHtml5 = "\uf13b";
        /// <summary>
        /// Placed before FaIdBadge because the uppercase C sorts ahead of the lowercase d in
        /// ordinal order.
        /// </summary>
        public const string FaICursor = "\uf246";
        /// <summary>
        /// FaIdBadge f2c1 is directly below the id card pair at f2c2 and f2c3, which the driver's
        /// license names reuse.
        /// </summary>
        public const string FaIdBadge = "\uf2c1";
        public const string FaIdCard = "\uf2c2";
        public const string FaIdCardO = "\uf2c3";
        /// <summary>
        /// FaIls, FaShekel and FaSheqel share one code point.
        /// </summary>
        public const string FaIls = "\uf20b";
        public const string FaImage = "\uf03e";
        public const string FaImdb = "\uf2d8";
        public const string FaInbox = "\uf01c";
        /// <summary>
        /// FaIndent f03c is one above FaOutdent f03b, which is also the code of FaDedent.
        /// </summary>
        public const string FaIndent = "\uf03c";
        public const string FaIndustry = "\uf275";
        /// <summary>
        /// FaQuestion f128 and FaInfo f129 are adjacent, and so are their circled forms in the same
        /// order, QuestionCircle f059 and InfoCircle f05a. The question circle outline is far away
        /// at f29c, and no outline info circle is defined.
        /// </summary>
        public const string FaInfo = "\uf129";
        public const string FaInfoCircle = "\uf05a";
        /// <summary>
        /// Same code as FaRupee.
        /// </summary>
        public const string FaInr = "\uf156";
        public const string FaInstagram = "\uf16d";
        /// <summary>
        /// FaBank, FaInstitution and FaUniversity all use one code point.
        /// </summary>
        public const string FaInstitution = "\uf19c";
        public const string FaInternetExplorer = "\uf26b";
        public const string FaIntersex = "\uf224";
        public const string FaIoxhost = "\uf208";
        public const string FaItalic = "\uf033";
        public const string FaJoomla = "\uf1aa";
        public const string FaJpy = "\uf157";
        public const string FaJsfiddle = "\uf1cc";
        public const string FaKey = "\uf084";
        public const string FaKeyboardO = "\uf11c";
        /// <summary>
        /// Same code as FaWon.
        /// </summary>
        public const string FaKrw = "\uf159";
        public const string FaLanguage = "\uf1ab";
        public const string FaLaptop = "\uf109";
        public const string FaLastfm = "\uf202";
        public const string FaLastfmSquare = "\uf203";
        public const string FaLeaf = "\uf06c";
        public const string FaLeanpub = "\uf212";
        /// <summary>
        /// Same code as FaGavel.
        /// </summary>
        public const string FaLegal = "\uf0e3";
        public const string FaLemonO = "\uf094";
        /// <summary>
        /// FaLevelUp f148 is one below FaLevelDown f149, the reverse of their order in this list.
        /// </summary>
        public const string FaLevelDown = "\uf149";
        public const string FaLevelUp = "\uf148";
        /// <summary>
        /// Four spellings of the life-ring icon, plus FaSupport, all use one code point.
        /// </summary>
        public const string FaLifeBouy = "\uf1cd";
        public const string FaLifeBuoy = "\uf1cd";
        public const string FaLifeRing = "\uf1cd";
        public const string FaLifeSaver = "\uf1cd";
        public const string FaLightbulbO = "\uf0eb";
        /// <summary>
        /// The chart codes are not grouped: BarChart f080, AreaChart f1fe, PieChart f200 and
        /// LineChart f201. Only pie and line are adjacent.
        /// </summary>
        public const string FaLineChart = "\uf201";
        public const string FaLink = "\uf0c1";
        public const string FaLinkedin = "\uf0e1";
        public const string FaLinkedinSquare = "\uf08c";
        public const string FaLinode = "\uf2b8";
        public const string FaLinux = "\uf17c";
        /// <summary>
        /// The list codes are spread over three places: List f03a, ListAlt f022, and the adjacent
        /// pair ListUl f0ca and ListOl f0cb.
        /// </summary>
        public const string FaList = "\uf03a";
        public const string FaListAlt = "\uf022";
        public const string FaListOl = "\uf0cb";
        public const string FaListUl = "\uf0ca";
        public const string FaLocationArrow = "\uf124";
        /// <summary>
        /// FaLock f023, FaUnlock f09c and FaUnlockAlt f13e are unrelated codes; the lock and unlock
        /// icons are not neighbours.
        /// </summary>
        public const string FaLock = "\uf023";
        /// <summary>
        /// The long arrows run Down f175, Up f176, Left f177, Right f178, yet another direction
        /// order, so a helper that picks an arrow by direction needs a separate table per arrow
        /// family.
        /// </summary>
        public const string FaLongArrowDown = "\uf175";
        public const string FaLongArrowLeft = "\uf177";
        public const string FaLongArrowRight = "\uf178";
        public const string FaLongArrowUp = "\uf176";
        public const string FaLowVision = "\uf2a8";
        public const string FaMagic = "\uf0d0";
        public const string FaMagnet = "\uf076";
        /// <summary>
        /// Same code as FaShare; FaMailReply and FaMailReplyAll match FaReply and FaReplyAll.
        /// </summary>
        public const string FaMailForward = "\uf064";
        public const string FaMailReply = "\uf112";
        public const string FaMailReplyAll = "\uf122";
        public const string FaMale = "\uf183";
        /// <summary>
        /// The map codes f276 to f279 are MapPin, MapSigns, MapO and Map, so the outline form is
        /// one below the filled form here, the reverse of the address book pair. FaMapMarker is
        /// unrelated at f041.
        /// </summary>
        public const string FaMap = "\uf279";
        public const string FaMapMarker = "\uf041";
        public const string FaMapO = "\uf278";
        public const string FaMapPin = "\uf276";
        public const string FaMapSigns = "\uf277";
        /// <summary>
        /// The gender symbols form one run from f221 to f22d: Venus, Mars, Mercury, Transgender,
        /// TransgenderAlt, VenusDouble, MarsDouble, VenusMars, MarsStroke, MarsStrokeV,
        /// MarsStrokeH, Neuter, Genderless. FaIntersex reuses f224.
        /// </summary>
        public const string FaMars = "\uf222";
        public const string FaMarsDouble = "\uf227";
        public const string FaMarsStroke = "\uf229";
        public const string FaMarsStrokeH = "\uf22b";
        public const string FaMarsStrokeV = "\uf22a";
        public const string FaMaxcdn = "\uf136";
        public const string FaMeanpath = "\uf20c";
        public const string FaMedium = "\uf23a";
        public const string FaMedkit = "\uf0fa";
        public const string FaMeetup = "\uf2e0";
        public const string FaMehO = "\uf11a";
        public const string FaMercury = "\uf223";
        public const string FaMicrochip = "\uf2db";
        /// <summary>
        /// FaMicrophone f130 and FaMicrophoneSlash f131 are adjacent.
        /// </summary>
        public const string FaMicrophone = "\uf130";
        public const string FaMicrophoneSlash = "\uf131";
        /// <summary>
        /// Plus and minus share structure only in part: Plus f067 and Minus f068 are adjacent, as
        /// are PlusCircle f055 and MinusCircle f056, but PlusSquare f0fe is not next to MinusSquare
        /// f146, and the outline squares are PlusSquareO f196 and MinusSquareO f147.
        /// </summary>
        public const string FaMinus = "\uf068";
        public const string FaMinusCircle = "\uf056";
        public const string FaMinusSquare = "\uf146";
        public const string FaMinusSquareO = "\uf147";
        public const string FaMixcloud = "\uf289";
        public const string FaMobile = "\uf10b";
        /// <summary>
        /// Same code as FaMobile.
        /// </summary>
        public const string FaMobilePhone = "\uf10b";
        public const string FaModx = "\uf285";
        public const string FaMoney = "\uf0d6";
        public const string FaMoonO = "\uf186";
        /// <summary>
        /// Same code as FaGraduationCap.
        /// </summary>
        public const string FaMortarBoard = "\uf19d";
        public const string FaMotorcycle = "\uf21c";
        public const string FaMousePointer = "\uf245";
        public const string FaMusic = "\uf001";
        /// <summary>
        /// FaBars, FaNavicon and FaReorder share one code point.
        /// </summary>
        public const string FaNavicon = "\uf0c9";
        public const string FaNeuter = "\uf22c";
        public const string FaNewspaperO = "\uf1ea";
        /// <summary>
        /// FaObjectGroup f247 and FaObjectUngroup f248 are adjacent.
        /// </summary>
        public const string FaObjectGroup = "\uf247";
        public const string FaObjectUngroup = "\uf248";
        public const string FaOdnoklassniki = "\uf263";
        public const string FaOdnoklassnikiSquare = "\uf264";
        public const string FaOpencart = "\uf23d";
        public const string FaOpenid = "\uf19b";
        public const string FaOpera = "\uf26a";
        public const string FaOptinMonster = "\uf23c";
        public const string FaOutdent = "\uf03b";
        public const string FaPagelines = "\uf18c";
        public const string FaPaintBrush = "\uf1fc";
        /// <summary>
        /// Same codes as FaSend and FaSendO.
        /// </summary>
        public const string FaPaperPlane = "\uf1d8";
        public const string FaPaperPlaneO = "\uf1d9";
        public const string FaPaperclip = "\uf0c6";
        public const string FaParagraph = "\uf1dd";
        /// <summary>
        /// Same code as FaClipboard.
        /// </summary>
        public const string FaPaste = "\uf0ea";
        public const string FaPause = "\uf04c";
        /// <summary>
        /// The circled pause and stop codes form one run, PauseCircle f28b, PauseCircleO f28c,
        /// StopCircle f28d, StopCircleO f28e. The circled play icons are elsewhere, PlayCircle f144
        /// and PlayCircleO f01d.
        /// </summary>
        public const string FaPauseCircle = "\uf28b";
        public const string FaPauseCircleO = "\uf28c";
        public const string FaPaw = "\uf1b0";
        public const string FaPaypal = "\uf1ed";
        /// <summary>
        /// FaPencil f040, FaPencilSquare f14b and FaPencilSquareO f044 are unrelated codes; the
        /// outline square is the one FaEdit reuses.
        /// </summary>
        public const string FaPencil = "\uf040";
        public const string FaPencilSquare = "\uf14b";
        public const string FaPencilSquareO = "\uf044";
        public const string FaPercent = "\uf295";
        /// <summary>
        /// FaPhone f095 and FaPhoneSquare f098 are three apart, not adjacent.
        /// </summary>
        public const string FaPhone = "\uf095";
        public const string FaPhoneSquare = "\uf098";
        /// <summary>
        /// FaImage, FaPhoto and FaPictureO all draw one glyph.
        /// </summary>
        public const string FaPhoto = "\uf03e";
        public const string FaPictureO = "\uf03e";
        public const string FaPieChart = "\uf200";
        public const string FaPiedPiper = "\uf2ae";
        public const string FaPiedPiperAlt = "\uf1a8";
        public const string FaPiedPiperPp = "\uf1a7";
        public const string FaPinterest = "\uf0d2";
        public const string FaPinterestP = "\uf231";
        public const string FaPinterestSquare = "\uf0d3";
        public const string FaPlane = "\uf072";
        public const string FaPlay = "\uf04b";
        public const string FaPlayCircle = "\uf144";
        public const string FaPlayCircleO = "\uf01d";
        public const string FaPlug = "\uf1e6";
        public const string FaPlus = "\uf067";
        public const string FaPlusCircle = "\uf055";
        public const string FaPlusSquare = "\uf0fe";
        public const string FaPlusSquareO = "\uf196";
        public const string FaPodcast = "\uf2ce";
        public const string FaPowerOff = "\uf011";
        public const string FaPrint = "\uf02f";
        public const string FaProductHunt = "\uf288";
        public const string FaPuzzlePiece = "\uf12e";
        public const string FaQq = "\uf1d6";
        public const string FaQrcode = "\uf029";
        public const string FaQuestion = "\uf128";
        public const string FaQuestionCircle = "\uf059";
        public const string FaQuestionCircleO = "\uf29c";
        public const string FaQuora = "\uf2c4";
        /// <summary>
        /// FaQuoteLeft f10d and FaQuoteRight f10e are adjacent.
        /// </summary>
        public const string FaQuoteLeft = "\uf10d";
        public const string FaQuoteRight = "\uf10e";
        /// <summary>
        /// FaRa, FaRebel and FaResistance share one code point.
        /// </summary>
        public const string FaRa = "\uf1d0";
        public const string FaRandom = "\uf074";
        public const string FaRavelry = "\uf2d9";
        public const string FaRebel = "\uf1d0";
        public const string FaRecycle = "\uf1b8";
        public const string FaReddit = "\uf1a1";
        public const string FaRedditAlien = "\uf281";
        public const string FaRedditSquare = "\uf1a2";
        public const string FaRefresh = "\uf021";
        public const string FaRegistered = "\uf25d";
        public const string FaRemove = "\uf00d";
        public const string FaRenren = "\uf18b";
        public const string FaReorder = "\uf0c9";
        /// <summary>
        /// Same code as FaRotateRight; FaRotateLeft matches FaUndo.
        /// </summary>
        public const string FaRepeat = "\uf01e";
        public const string FaReply = "\uf112";
        public const string FaReplyAll = "\uf122";
        public const string FaResistance = "\uf1d0";
        public const string FaRetweet = "\uf079";
        public const string FaRmb = "\uf157";
        public const string FaRoad = "\uf018";
        public const string FaRocket = "\uf135";
        public const string FaRotateLeft = "\uf0e2";
        public const string FaRotateRight = "\uf01e";
        /// <summary>
        /// FaRouble, FaRub and FaRuble share one code point.
        /// </summary>
        public const string FaRouble = "\uf158";
        public const string FaRss = "\uf09e";
        public const string FaRssSquare = "\uf143";
        public const string FaRub = "\uf158";
        public const string FaRuble = "\uf158";
        public const string FaRupee = "\uf156";
        public const string FaS15 = "\uf2cd";
        public const string FaSafari = "\uf267";
        public const string FaSave = "\uf0c7";
        public const string FaScissors = "\uf0c4";
        public const string FaScribd = "\uf28a";
        /// <summary>
        /// The zoom codes are FaSearch f002, FaSearchPlus f00e and FaSearchMinus f010, so plus
        /// sorts below minus by code though not by name.
        /// </summary>
        public const string FaSearch = "\uf002";
        public const string FaSearchMinus = "\uf010";
        public const string FaSearchPlus = "\uf00e";
        public const string FaSellsy = "\uf213";
        public const string FaSend = "\uf1d8";
        public const string FaSendO = "\uf1d9";
        public const string FaServer = "\uf233";
        public const string FaShare = "\uf064";
        /// <summary>
        /// The share codes are unrelated: Share f064, which the mail forward alias reuses, ShareAlt
        /// f1e0 and ShareAltSquare f1e1 as an adjacent pair, ShareSquare f14d and ShareSquareO
        /// f045.
        /// </summary>
        public const string FaShareAlt = "\uf1e0";
        public const string FaShareAltSquare = "\uf1e1";
        public const string FaShareSquare = "\uf14d";
        public const string FaShareSquareO = "\uf045";
        public const string FaShekel = "\uf20b";
        public const string FaSheqel = "\uf20b";
        public const string FaShield = "\uf132";
        public const string FaShip = "\uf21a";
        public const string FaShirtsinbulk = "\uf214";
        public const string FaShoppingBag = "\uf290";
        public const string FaShoppingBasket = "\uf291";
        public const string FaShoppingCart = "\uf07a";
        public const string FaShower = "\uf2cc";
        /// <summary>
        /// FaSignOut f08b has a lower code than FaSignIn f090, and the two are not adjacent.
        /// </summary>
        public const string FaSignIn = "\uf090";
        /// <summary>
        /// Same code as FaSigning.
        /// </summary>
        public const string FaSignLanguage = "\uf2a7";
        public const string FaSignOut = "\uf08b";
        public const string FaSignal = "\uf012";
        public const string FaSigning = "\uf2a7";
        public const string FaSimplybuilt = "\uf215";
        public const string FaSitemap = "\uf0e8";
        public const string FaSkyatlas = "\uf216";
        public const string FaSkype = "\uf17e";
        public const string FaSlack = "\uf198";
        public const string FaSliders = "\uf1de";
        public const string FaSlideshare = "\uf1e7";
        public const string FaSmileO = "\uf118";
        public const string FaSnapchat = "\uf2ab";
        public const string FaSnapchatGhost = "\uf2ac";
        public const string FaSnapchatSquare = "\uf2ad";
        public const string FaSnowflakeO = "\uf2dc";
        public const string FaSoccerBallO = "\uf1e3";
        public const string FaSort = "\uf0dc";
        /// <summary>
        /// In the typed sort names the ascending code is always one below the descending one, for
        /// example AlphaAsc f15d and AlphaDesc f15e, then Amount at f160 and f161 and Numeric at
        /// f162 and f163. The plain FaSortAsc f0de and FaSortDesc f0dd are the opposite way round.
        /// </summary>
        public const string FaSortAlphaAsc = "\uf15d";
        public const string FaSortAlphaDesc = "\uf15e";
        public const string FaSortAmountAsc = "\uf160";
        public const string FaSortAmountDesc = "\uf161";
        /// <summary>
        /// FaSortAsc equals FaSortUp and FaSortDesc equals FaSortDown; FaSort matches FaUnsorted.
        /// </summary>
        public const string FaSortAsc = "\uf0de";
        public const string FaSortDesc = "\uf0dd";
        public const string FaSortDown = "\uf0dd";
        public const string FaSortNumericAsc = "\uf162";
        public const string FaSortNumericDesc = "\uf163";
        public const string FaSortUp = "\uf0de";
        public const string FaSoundcloud = "\uf1be";
        public const string FaSpaceShuttle = "\uf197";
        public const string FaSpinner = "\uf110";
        public const string FaSpoon = "\uf1b1";
        public const string FaSpotify = "\uf1bc";
        /// <summary>
        /// FaSquare f0c8 and FaSquareO f096 are unrelated codes.
        /// </summary>
        public const string FaSquare = "\uf0c8";
        public const string FaSquareO = "\uf096";
        public const string FaStackExchange = "\uf18d";
        public const string FaStackOverflow = "\uf16c";
        /// <summary>
        /// The star codes FaStar f005 and FaStarO f006 are adjacent, while FaStarHalf is f089 and
        /// the half outline aliases share f123.
        /// </summary>
        public const string FaStar = "\uf005";
        public const string FaStarHalf = "\uf089";
        /// <summary>
        /// FaStarHalfEmpty, FaStarHalfFull and FaStarHalfO are one glyph, which is not the
        /// FaStarHalf glyph.
        /// </summary>
        public const string FaStarHalfEmpty = "\uf123";
        public const string FaStarHalfFull = "\uf123";
        public const string FaStarHalfO = "\uf123";
        public const string FaStarO = "\uf006";
        public const string FaSteam = "\uf1b6";
        public const string FaSteamSquare = "\uf1b7";
        public const string FaStepBackward = "\uf048";
        public const string FaStepForward = "\uf051";
        public const string FaStethoscope = "\uf0f1";
        /// <summary>
        /// FaStickyNote f249 and FaStickyNoteO f24a are adjacent, with the outline one higher.
        /// </summary>
        public const string FaStickyNote = "\uf249";
        public const string FaStickyNoteO = "\uf24a";
        public const string FaStop = "\uf04d";
        public const string FaStopCircle = "\uf28d";
        public const string FaStopCircleO = "\uf28e";
        public const string FaStreetView = "\uf21d";
        public const string FaStrikethrough = "\uf0cc";
        public const string FaStumbleupon = "\uf1a4";
        public const string FaStumbleuponCircle = "\uf1a3";
        /// <summary>
        /// FaSuperscript f12b is one below FaSubscript f12c, though the names sit apart in this
        /// list.
        /// </summary>
        public const string FaSubscript = "\uf12c";
        public const string FaSubway = "\uf239";
        public const string FaSuitcase = "\uf0f2";
        public const string FaSunO = "\uf185";
        public const string FaSuperpowers = "\uf2dd";
        public const string FaSuperscript = "\uf12b";
        public const string FaSupport = "\uf1cd";
        public const string FaTable = "\uf0ce";
        public const string FaTablet = "\uf10a";
        public const string FaTachometer = "\uf0e4";
        /// <summary>
        /// FaTag f02b and FaTags f02c are adjacent.
        /// </summary>
        public const string FaTag = "\uf02b";
        public const string FaTags = "\uf02c";
        public const string FaTasks = "\uf0ae";
        /// <summary>
        /// Same code as FaCab.
        /// </summary>
        public const string FaTaxi = "\uf1ba";
        public const string FaTelegram = "\uf2c6";
        /// <summary>
        /// Same code as FaTv.
        /// </summary>
        public const string FaTelevision = "\uf26c";
        public const string FaTencentWeibo = "\uf1d5";
        public const string FaTerminal = "\uf120";
        public const string FaTextHeight = "\uf034";
        public const string FaTextWidth = "\uf035";
        /// <summary>
        /// The grid codes are ThLarge f009, Th f00a and ThList f00b. In this list FaTh comes first
        /// and the others follow it, because ordinal order puts the uppercase L before the
        /// lowercase e of FaThemeisle.
        /// </summary>
        public const string FaTh = "\uf00a";
        public const string FaThLarge = "\uf009";
        public const string FaThList = "\uf00b";
        public const string FaThemeisle = "\uf2b2";
        public const string FaThermometer = "\uf2c7";
        /// <summary>
        /// As with the battery names, thermometer numbers run opposite to the codes: 0 is Empty
        /// with the highest code and 4 is Full, the same as FaThermometer.
        /// </summary>
        public const string FaThermometer0 = "\uf2cb";
        public const string FaThermometer1 = "\uf2ca";
        public const string FaThermometer2 = "\uf2c9";
        public const string FaThermometer3 = "\uf2c8";
        public const string FaThermometer4 = "\uf2c7";
        /// <summary>
        /// Like the numbered forms, the middle levels run downward in code: Quarter f2ca matches 1,
        /// Half f2c9 matches 2 and ThreeQuarters f2c8 matches 3, so a fill fraction from 0 to 4
        /// quarters maps to f2cb minus that number.
        /// </summary>
        public const string FaThermometerEmpty = "\uf2cb";
        public const string FaThermometerFull = "\uf2c7";
        public const string FaThermometerHalf = "\uf2c9";
        public const string FaThermometerQuarter = "\uf2ca";
        public const string FaThermometerThreeQuarters = "\uf2c8";
        /// <summary>
        /// The outline thumbs are adjacent with up first, ThumbsOUp f087 and ThumbsODown f088; the
        /// filled pair repeats that order at f164 and f165. In the names the O sits before the
        /// direction.
        /// </summary>
        public const string FaThumbTack = "\uf08d";
        public const string FaThumbsDown = "\uf165";
        public const string FaThumbsODown = "\uf088";
        public const string FaThumbsOUp = "\uf087";
        public const string FaThumbsUp = "\uf164";
        public const string FaTicket = "\uf145";
        /// <summary>
        /// The times family is Times f00d, TimesCircle f057 and TimesCircleO f05c; the circled
        /// filled and outline forms are five codes apart.
        /// </summary>
        public const string FaTimes = "\uf00d";
        public const string FaTimesCircle = "\uf057";
        public const string FaTimesCircleO = "\uf05c";
        /// <summary>
        /// Same codes as FaWindowClose and FaWindowCloseO.
        /// </summary>
        public const string FaTimesRectangle = "\uf2d3";
        public const string FaTimesRectangleO = "\uf2d4";
        public const string FaTint = "\uf043";
        /// <summary>
        /// The four toggle direction names reuse the FaCaretSquareO codes for the same directions.
        /// </summary>
        public const string FaToggleDown = "\uf150";
        public const string FaToggleLeft = "\uf191";
        /// <summary>
        /// FaToggleOff f204 and FaToggleOn f205 are adjacent with off first; they are separate from
        /// the four direction toggles.
        /// </summary>
        public const string FaToggleOff = "\uf204";
        public const string FaToggleOn = "\uf205";
        public const string FaToggleRight = "\uf152";
        public const string FaToggleUp = "\uf151";
        public const string FaTrademark = "\uf25c";
        public const string FaTrain = "\uf238";
        /// <summary>
        /// Same code as FaIntersex.
        /// </summary>
        public const string FaTransgender = "\uf224";
        public const string FaTransgenderAlt = "\uf225";
        /// <summary>
        /// FaTrash f1f8 and FaTrashO f014 are unrelated codes.
        /// </summary>
        public const string FaTrash = "\uf1f8";
        public const string FaTrashO = "\uf014";
        public const string FaTree = "\uf1bb";
        public const string FaTrello = "\uf181";
        public const string FaTripadvisor = "\uf262";
        public const string FaTrophy = "\uf091";
        public const string FaTruck = "\uf0d1";
        /// <summary>
        /// Same code as FaTurkishLira.
        /// </summary>
        public const string FaTry = "\uf195";
        public const string FaTty = "\uf1e4";
        public const string FaTumblr = "\uf173";
        public const string FaTumblrSquare = "\uf174";
        public const string FaTurkishLira = "\uf195";
        public const string FaTv = "\uf26c";
        public const string FaTwitch = "\uf1e8";
        public const string FaTwitter = "\uf099";
        public const string FaTwitterSquare = "\uf081";
        public const string FaUmbrella = "\uf0e9";
        public const string FaUnderline = "\uf0cd";
        public const string FaUndo = "\uf0e2";
        public const string FaUniversalAccess = "\uf29a";
        public const string FaUniversity = "\uf19c";
        public const string FaUnlink = "\uf127";
        public const string FaUnlock = "\uf09c";
        public const string FaUnlockAlt = "\uf13e";
        public const string FaUnsorted = "\uf0dc";
        public const string FaUpload = "\uf093";
        public const string FaUsb = "\uf287";
        public const string FaUsd = "\uf155";
        /// <summary>
        /// The user codes are widely spread: User f007, Users f0c0, UserMd f0f0, UserSecret f21b,
        /// UserPlus f234, UserTimes f235, UserCircle f2bd, UserCircleO f2be and UserO f2c0. Only
        /// the plus and times pair and the circle pair are adjacent.
        /// </summary>
        public const string FaUser = "\uf007";
        public const string FaUserCircle = "\uf2bd";
        public const string FaUserCircleO = "\uf2be";
        public const string FaUserMd = "\uf0f0";
        public const string FaUserO = "\uf2c0";
        public const string FaUserPlus = "\uf234";
        public const string FaUserSecret = "\uf21b";
        public const string FaUserTimes = "\uf235";
        public const string FaUsers = "\uf0c0";
        /// <summary>
        /// Same codes as FaAddressCard and FaAddressCardO.
        /// </summary>
        public const string FaVcard = "\uf2bb";
        public const string FaVcardO = "\uf2bc";
        public const string FaVenus = "\uf221";
        public const string FaVenusDouble = "\uf226";
        public const string FaVenusMars = "\uf228";
        public const string FaViacoin = "\uf237";
        public const string FaViadeo = "\uf2a9";
        public const string FaViadeoSquare = "\uf2aa";
        public const string FaVideoCamera = "\uf03d";
        public const string FaVimeo = "\uf27d";
        public const string FaVimeoSquare = "\uf194";
        public const string FaVine = "\uf1ca";
        public const string FaVk = "\uf189";
        public const string FaVolumeControlPhone = "\uf2a0";
        /// <summary>
        /// The volume codes run Off f026, Down f027, Up f028, so louder states take higher codes;
        /// FaVolumeControlPhone is unrelated at f2a0.
        /// </summary>
        public const string FaVolumeDown = "\uf027";
        public const string FaVolumeOff = "\uf026";
        public const string FaVolumeUp = "\uf028";
        /// <summary>
        /// Same code as FaExclamationTriangle.
        /// </summary>
        public const string FaWarning = "\uf071";
        public const string FaWechat = "\uf1d7";
        public const string FaWeibo = "\uf18a";
        /// <summary>
        /// Same code as FaWechat.
        /// </summary>
        public const string FaWeixin = "\uf1d7";
        public const string FaWhatsapp = "\uf232";
        /// <summary>
        /// FaWheelchair f193 and FaWheelchairAlt f29b are separate glyphs with no numeric link.
        /// </summary>
        public const string FaWheelchair = "\uf193";
        public const string FaWheelchairAlt = "\uf29b";
        public const string FaWifi = "\uf1eb";
        public const string FaWikipediaW = "\uf266";
        public const string FaWindowClose = "\uf2d3";
        public const string FaWindowCloseO = "\uf2d4";
        /// <summary>
        /// The window codes form one run from f2d0: Maximize, Minimize, Restore, Close, CloseO. The
        /// times rectangle aliases reuse the last two.
        /// </summary>
        public const string FaWindowMaximize = "\uf2d0";
        public const string FaWindowMinimize = "\uf2d1";
        public const string FaWindowRestore = "\uf2d2";
        public const string FaWindows = "\uf17a";
        public const string FaWon = "\uf159";
        public const string FaWordpress = "\uf19a";
        public const string FaWpbeginner = "\uf297";
        public const string FaWpexplorer = "\uf2de";
        public const string FaWpforms = "\uf298";
        public const string FaWrench = "\uf0ad";
        public const string FaXing = "\uf168";
        public const string FaXingSquare = "\uf169";
        public const string FaYCombinator = "\uf23b";
        /// <summary>
        /// FaYCombinatorSquare, FaYcSquare and FaHackerNews share one code point; FaYc matches
        /// FaYCombinator.
        /// </summary>
        public const string FaYCombinatorSquare = "\uf1d4";
        public const string FaYahoo = "\uf19e";
        public const string FaYc = "\uf23b";
        public const string FaYcSquare = "\uf1d4";
        public const string FaYelp = "\uf1e9";
        public const string FaYen = "\uf157";
        public const string FaYoast = "\uf2b1";
        public const string FaYoutube = "\uf167";
        public const string FaYoutubePlay = "\uf16a";
        public const string FaYoutubeSquare = "\uf166";
	}
}
