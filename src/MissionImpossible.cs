/*
 * Tracks three side missions for each of 140 levels: ending with exactly one gained star, ending
 * with zero gained stars, and ending with a time count at or under a per-level limit. Start fills
 * a level-by-mission table of display strings and publishes the component through the static
 * Instance. MissionSelect then shows one mission's text and toggles three icon objects for the
 * level that LevelSelection currently holds. MissionsValueSetting uses that same level to check
 * LevelSelection's star count and time and passes each met mission to SetMissionStar.
 * SetMissionStar saves the result in PlayerPrefs only when it raises the stored value. The text
 * table counts missions from 0, while the saved keys count them from 1.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// All level lookups go through LevelSelection.Instance.Lno, so that object must exist whenever
/// MissionSelect, SetMissionStar or MissionsValueSetting runs. If several of these components
/// exist, Instance points at whichever one ran Start last.
/// </summary>
public class MissionImpossible : MonoBehaviour
{
	
    /// <summary>
    /// Rows are level numbers 0 to 140 and columns are missions 0 to 2. Row 0 holds empty strings,
    /// and MissionsValueSetting has no case for it. The field is public but is filled only in
    /// Start, so it is null until Start has run.
    /// </summary>
    public string[,] MissionsText;

    public string[,] MissionsAccomplsh;

    /// <summary>
    /// Column count of the tables, set to 3 in Start. Column c here corresponds to mission number c
    /// + 1 in the PlayerPrefs keys written by SetMissionStar.
    /// </summary>
    private int NoOfMissions;

    /// <summary>
    /// Row count, set to 141 in Start, so level numbers 1 to 140 index rows directly with no
    /// offset. Row 0 is the only row not used by a level.
    /// </summary>
    private int TotalLevels;

    public GameObject[] StarsObj;

    /// <summary>
    /// ThreeStarGo, ZeroStarGo and TimerGo are switched together by MissionSelect and MissionReset.
    /// Each mission selection hides exactly one of the three and shows the other two.
    /// </summary>
    public GameObject ThreeStarGo;

    public GameObject ZeroStarGo;

    public GameObject TimerGo;

    /// <summary>
    /// Label that shows either one cell of MissionsText or the fixed string written by
    /// MissionReset.
    /// </summary>
    public Text MissionText;

    /// <summary>
    /// Copy of LevelSelection.Instance.Lno, refreshed on every MissionSelect call, including calls
    /// whose num matches no branch. It serves only as the row index there.
    /// </summary>
    private int lvlno;

    public Image MThreStarImg;

    public Image MZeroStarImg;

    public Image MTimerImg;

	/// <summary>
	/// Assigned in Start rather than in the empty Awake. Other scripts that read it before this
	/// component's Start has run will not find this object through it.
	/// </summary>
	public static MissionImpossible Instance;

	void Awake()
	{
	}

	/// <summary>
	/// Builds the mission text table once. Nothing in this class rebuilds it, so edits to the
	/// strings take effect only on the next Start.
	/// </summary>
	void Start()
	{
		// Set first so that Instance is already available even if a later assignment in this
		// method throws.
		Instance = this;
		NoOfMissions = 3;
		TotalLevels = 141;
		// A rectangular string array starts with every cell null. Any cell not assigned below
		// would make MissionSelect set the label text to null.
		MissionsText = new string[TotalLevels, NoOfMissions];

		MissionsAccomplsh = new string[TotalLevels, NoOfMissions];
		// Row 0 stands for no level. MissionSelect with Lno 0 shows an empty label, and
		// MissionsValueSetting records nothing for it.
		MissionsText [0, 0] = "";
		MissionsText [0, 1] = "";
		MissionsText [0, 2] = "";

		// Every level uses the same two strings in columns 0 and 1. Only column 2 varies from
		// level to level.
		MissionsText [1, 0] = "Get One Star";
		MissionsText [1, 1] = "Get Zero Star";
		// The newline puts the limit on a second line of the label. The number 10 lines up with
		// BeatTimer(3, 10) in case 1 of MissionsValueSetting. The two values are written
		// separately, so changing a limit means editing both places.
		MissionsText [1, 2] = "beat the timer\n 10";

		MissionsText [2, 0] = "Get One Star";
		MissionsText [2, 1] = "Get Zero Star";
		MissionsText [2, 2] = "beat the timer\n 10";

		MissionsText [3, 0] = "Get One Star";
		MissionsText [3, 1] = "Get Zero Star";
		MissionsText [3, 2] = "beat the timer\n 10";

		MissionsText [4, 0] = "Get One Star";
		MissionsText [4, 1] = "Get Zero Star";
		MissionsText [4, 2] = "beat the timer\n 10";

		MissionsText [5, 0] = "Get One Star";
		MissionsText [5, 1] = "Get Zero Star";
		MissionsText [5, 2] = "beat the timer\n 10";

		MissionsText [6, 0] = "Get One Star";
		MissionsText [6, 1] = "Get Zero Star";
		MissionsText [6, 2] = "beat the timer\n 10";

		MissionsText [7, 0] = "Get One Star";
		MissionsText [7, 1] = "Get Zero Star";
		MissionsText [7, 2] = "beat the timer\n 10";

		MissionsText [8, 0] = "Get One Star";
		MissionsText [8, 1] = "Get Zero Star";
		MissionsText [8, 2] = "beat the timer\n 10";

		MissionsText [9, 0] = "Get One Star";
		MissionsText [9, 1] = "Get Zero Star";
		MissionsText [9, 2] = "beat the timer\n 10";

		MissionsText [10, 0] = "Get One Star";
		MissionsText [10, 1] = "Get Zero Star";
		MissionsText [10, 2] = "beat the timer\n 10";

		MissionsText [11, 0] = "Get One Star";
		MissionsText [11, 1] = "Get Zero Star";
		MissionsText [11, 2] = "beat the timer\n 10";

		MissionsText [12, 0] = "Get One Star";
		MissionsText [12, 1] = "Get Zero Star";
		// The first row whose timer text changes, from 10 to 15. It pairs with BeatTimer(3, 15) in
		// case 12.
		MissionsText [12, 2] = "beat the timer\n 15";

		MissionsText [13, 0] = "Get One Star";
		MissionsText [13, 1] = "Get Zero Star";
		MissionsText [13, 2] = "beat the timer\n 15";

		MissionsText [14, 0] = "Get One Star";
		MissionsText [14, 1] = "Get Zero Star";
		MissionsText [14, 2] = "beat the timer\n 15";

		MissionsText [15, 0] = "Get One Star";
		MissionsText [15, 1] = "Get Zero Star";
		MissionsText [15, 2] = "beat the timer\n 15";

		MissionsText [16, 0] = "Get One Star";
		MissionsText [16, 1] = "Get Zero Star";
		MissionsText [16, 2] = "beat the timer\n 15";

		MissionsText [17, 0] = "Get One Star";
		MissionsText [17, 1] = "Get Zero Star";
		MissionsText [17, 2] = "beat the timer\n 15";

		MissionsText [18, 0] = "Get One Star";
		MissionsText [18, 1] = "Get Zero Star";
		MissionsText [18, 2] = "beat the timer\n 15";

		MissionsText [19, 0] = "Get One Star";
		MissionsText [19, 1] = "Get Zero Star";
		MissionsText [19, 2] = "beat the timer\n 18";

		MissionsText [20, 0] = "Get One Star";
		MissionsText [20, 1] = "Get Zero Star";
		MissionsText [20, 2] = "beat the timer\n 18";

		MissionsText [21, 0] = "Get One Star";
		MissionsText [21, 1] = "Get Zero Star";
		// Limits do not rise steadily with level number. Level 21 drops back to 10 after 18 for
		// levels 19 and 20, so no rule can derive the limit from the level number.
		MissionsText [21, 2] = "beat the timer\n 10";

		MissionsText [22, 0] = "Get One Star";
		MissionsText [22, 1] = "Get Zero Star";
		MissionsText [22, 2] = "beat the timer\n 12";

		MissionsText [23, 0] = "Get One Star";
		MissionsText [23, 1] = "Get Zero Star";
		MissionsText [23, 2] = "beat the timer\n 14";

		MissionsText [24, 0] = "Get One Star";
		MissionsText [24, 1] = "Get Zero Star";
		MissionsText [24, 2] = "beat the timer\n 15";

		MissionsText [25, 0] = "Get One Star";
		MissionsText [25, 1] = "Get Zero Star";
		MissionsText [25, 2] = "beat the timer\n 13";

		MissionsText [26, 0] = "Get One Star";
		MissionsText [26, 1] = "Get Zero Star";
		MissionsText [26, 2] = "beat the timer\n 12";

		MissionsText [27, 0] = "Get One Star";
		MissionsText [27, 1] = "Get Zero Star";
		MissionsText [27, 2] = "beat the timer\n 15";

		MissionsText [28, 0] = "Get One Star";
		MissionsText [28, 1] = "Get Zero Star";
		MissionsText [28, 2] = "beat the timer\n 12";

		MissionsText [29, 0] = "Get One Star";
		MissionsText [29, 1] = "Get Zero Star";
		MissionsText [29, 2] = "beat the timer\n 18";

		MissionsText [30, 0] = "Get One Star";
		MissionsText [30, 1] = "Get Zero Star";
		MissionsText [30, 2] = "beat the timer\n 18";

		MissionsText [31, 0] = "Get One Star";
		MissionsText [31, 1] = "Get Zero Star";
		MissionsText [31, 2] = "beat the timer\n 10";

		MissionsText [32, 0] = "Get One Star";
		MissionsText [32, 1] = "Get Zero Star";
		MissionsText [32, 2] = "beat the timer\n 15";

		MissionsText [33, 0] = "Get One Star";
		MissionsText [33, 1] = "Get Zero Star";
		MissionsText [33, 2] = "beat the timer\n 13";

		MissionsText [34, 0] = "Get One Star";
		MissionsText [34, 1] = "Get Zero Star";
		MissionsText [34, 2] = "beat the timer\n 13";

		MissionsText [35, 0] = "Get One Star";
		MissionsText [35, 1] = "Get Zero Star";
		MissionsText [35, 2] = "beat the timer\n 25";

		MissionsText [36, 0] = "Get One Star";
		MissionsText [36, 1] = "Get Zero Star";
		MissionsText [36, 2] = "beat the timer\n 22";

		MissionsText [37, 0] = "Get One Star";
		MissionsText [37, 1] = "Get Zero Star";
		MissionsText [37, 2] = "beat the timer\n 16";

		MissionsText [38, 0] = "Get One Star";
		MissionsText [38, 1] = "Get Zero Star";
		MissionsText [38, 2] = "beat the timer\n 30";

		MissionsText [39, 0] = "Get One Star";
		MissionsText [39, 1] = "Get Zero Star";
		MissionsText [39, 2] = "beat the timer\n 16";

		MissionsText [40, 0] = "Get One Star";
		MissionsText [40, 1] = "Get Zero Star";
		MissionsText [40, 2] = "beat the timer\n 16";

		MissionsText [41, 0] = "Get One Star";
		MissionsText [41, 1] = "Get Zero Star";
		MissionsText [41, 2] = "beat the timer\n 18";

		MissionsText [42, 0] = "Get One Star";
		MissionsText [42, 1] = "Get Zero Star";
		MissionsText [42, 2] = "beat the timer\n 16";

		MissionsText [43, 0] = "Get One Star";
		MissionsText [43, 1] = "Get Zero Star";
		MissionsText [43, 2] = "beat the timer\n 21";

		MissionsText [44, 0] = "Get One Star";
		MissionsText [44, 1] = "Get Zero Star";
		MissionsText [44, 2] = "beat the timer\n 30";

		MissionsText [45, 0] = "Get One Star";
		MissionsText [45, 1] = "Get Zero Star";
		MissionsText [45, 2] = "beat the timer\n 30";

		MissionsText [46, 0] = "Get One Star";
		MissionsText [46, 1] = "Get Zero Star";
		MissionsText [46, 2] = "beat the timer\n 21";

		MissionsText [47, 0] = "Get One Star";
		MissionsText [47, 1] = "Get Zero Star";
		MissionsText [47, 2] = "beat the timer\n 32";

		MissionsText [48, 0] = "Get One Star";
		MissionsText [48, 1] = "Get Zero Star";
		MissionsText [48, 2] = "beat the timer\n 23";

		MissionsText [49, 0] = "Get One Star";
		MissionsText [49, 1] = "Get Zero Star";
		MissionsText [49, 2] = "beat the timer\n 30";

		MissionsText [50, 0] = "Get One Star";
		MissionsText [50, 1] = "Get Zero Star";
		MissionsText [50, 2] = "beat the timer\n 22";

		MissionsText [51, 0] = "Get One Star";
		MissionsText [51, 1] = "Get Zero Star";
		// Level 51 shows 3, the smallest limit in the table. It pairs with BeatTimer(3, 3), so a
		// TimeCount of 3 still counts and anything above it does not.
		MissionsText [51, 2] = "beat the timer\n 3";

		MissionsText [52, 0] = "Get One Star";
		MissionsText [52, 1] = "Get Zero Star";
		MissionsText [52, 2] = "beat the timer\n 5";

		MissionsText [53, 0] = "Get One Star";
		MissionsText [53, 1] = "Get Zero Star";
		MissionsText [53, 2] = "beat the timer\n 7";

		MissionsText [54, 0] = "Get One Star";
		MissionsText [54, 1] = "Get Zero Star";
		MissionsText [54, 2] = "beat the timer\n 9";

		MissionsText [55, 0] = "Get One Star";
		MissionsText [55, 1] = "Get Zero Star";
		MissionsText [55, 2] = "beat the timer\n 10";

		MissionsText [56, 0] = "Get One Star";
		MissionsText [56, 1] = "Get Zero Star";
		MissionsText [56, 2] = "beat the timer\n 16";

		MissionsText [57, 0] = "Get One Star";
		MissionsText [57, 1] = "Get Zero Star";
		MissionsText [57, 2] = "beat the timer\n 16";

		MissionsText [58, 0] = "Get One Star";
		MissionsText [58, 1] = "Get Zero Star";
		MissionsText [58, 2] = "beat the timer\n 15";

		MissionsText [59, 0] = "Get One Star";
		MissionsText [59, 1] = "Get Zero Star";
		MissionsText [59, 2] = "beat the timer\n 16";

		MissionsText [60, 0] = "Get One Star";
		MissionsText [60, 1] = "Get Zero Star";
		MissionsText [60, 2] = "beat the timer\n 20";

		MissionsText [61, 0] = "Get One Star";
		MissionsText [61, 1] = "Get Zero Star";
		MissionsText [61, 2] = "beat the timer\n 20";

		MissionsText [62, 0] = "Get One Star";
		MissionsText [62, 1] = "Get Zero Star";
		MissionsText [62, 2] = "beat the timer\n 15";

		MissionsText [63, 0] = "Get One Star";
		MissionsText [63, 1] = "Get Zero Star";
		MissionsText [63, 2] = "beat the timer\n 18";

		MissionsText [64, 0] = "Get One Star";
		MissionsText [64, 1] = "Get Zero Star";
		MissionsText [64, 2] = "beat the timer\n 18";

		MissionsText [65, 0] = "Get One Star";
		MissionsText [65, 1] = "Get Zero Star";
		MissionsText [65, 2] = "beat the timer\n 20";

		MissionsText [66, 0] = "Get One Star";
		MissionsText [66, 1] = "Get Zero Star";
		MissionsText [66, 2] = "beat the timer\n 20";

		MissionsText [67, 0] = "Get One Star";
		MissionsText [67, 1] = "Get Zero Star";
		MissionsText [67, 2] = "beat the timer\n 21";

		MissionsText [68, 0] = "Get One Star";
		MissionsText [68, 1] = "Get Zero Star";
		MissionsText [68, 2] = "beat the timer\n 22";

		MissionsText [69, 0] = "Get One Star";
		MissionsText [69, 1] = "Get Zero Star";
		MissionsText [69, 2] = "beat the timer\n 23";

		MissionsText [70, 0] = "Get One Star";
		MissionsText [70, 1] = "Get Zero Star";
		MissionsText [70, 2] = "beat the timer\n 24";

		MissionsText [71, 0] = "Get One Star";
		MissionsText [71, 1] = "Get Zero Star";
		MissionsText [71, 2] = "beat the timer\n 21";

		MissionsText [72, 0] = "Get One Star";
		MissionsText [72, 1] = "Get Zero Star";
		MissionsText [72, 2] = "beat the timer\n 23";

		MissionsText [73, 0] = "Get One Star";
		MissionsText [73, 1] = "Get Zero Star";
		MissionsText [73, 2] = "beat the timer\n 20";

		MissionsText [74, 0] = "Get One Star";
		MissionsText [74, 1] = "Get Zero Star";
		MissionsText [74, 2] = "beat the timer\n 25";

		MissionsText [75, 0] = "Get One Star";
		MissionsText [75, 1] = "Get Zero Star";
		MissionsText [75, 2] = "beat the timer\n 18";

		MissionsText [76, 0] = "Get One Star";
		MissionsText [76, 1] = "Get Zero Star";
		MissionsText [76, 2] = "beat the timer\n 22";

		MissionsText [77, 0] = "Get One Star";
		MissionsText [77, 1] = "Get Zero Star";
		MissionsText [77, 2] = "beat the timer\n 28";

		MissionsText [78, 0] = "Get One Star";
		MissionsText [78, 1] = "Get Zero Star";
		MissionsText [78, 2] = "beat the timer\n 25";

		MissionsText [79, 0] = "Get One Star";
		MissionsText [79, 1] = "Get Zero Star";
		MissionsText [79, 2] = "beat the timer\n 22";

		MissionsText [80, 0] = "Get One Star";
		MissionsText [80, 1] = "Get Zero Star";
		MissionsText [80, 2] = "beat the timer\n 28";

		MissionsText [81, 0] = "Get One Star";
		MissionsText [81, 1] = "Get Zero Star";
		MissionsText [81, 2] = "beat the timer\n 7";

		MissionsText [82, 0] = "Get One Star";
		MissionsText [82, 1] = "Get Zero Star";
		MissionsText [82, 2] = "beat the timer\n 12";

		MissionsText [83, 0] = "Get One Star";
		MissionsText [83, 1] = "Get Zero Star";
		MissionsText [83, 2] = "beat the timer\n 15";

		MissionsText [84, 0] = "Get One Star";
		MissionsText [84, 1] = "Get Zero Star";
		MissionsText [84, 2] = "beat the timer\n 18";

		MissionsText [85, 0] = "Get One Star";
		MissionsText [85, 1] = "Get Zero Star";
		MissionsText [85, 2] = "beat the timer\n 19";

		MissionsText [86, 0] = "Get One Star";
		MissionsText [86, 1] = "Get Zero Star";
		MissionsText [86, 2] = "beat the timer\n 17";

		MissionsText [87, 0] = "Get One Star";
		MissionsText [87, 1] = "Get Zero Star";
		MissionsText [87, 2] = "beat the timer\n 18";

		MissionsText [88, 0] = "Get One Star";
		MissionsText [88, 1] = "Get Zero Star";
		MissionsText [88, 2] = "beat the timer\n 17";

		MissionsText [89, 0] = "Get One Star";
		MissionsText [89, 1] = "Get Zero Star";
		MissionsText [89, 2] = "beat the timer\n 18";

		MissionsText [90, 0] = "Get One Star";
		MissionsText [90, 1] = "Get Zero Star";
		MissionsText [90, 2] = "beat the timer\n 22";

		MissionsText [91, 0] = "Get One Star";
		MissionsText [91, 1] = "Get Zero Star";
		MissionsText [91, 2] = "beat the timer\n 17";

		MissionsText [92, 0] = "Get One Star";
		MissionsText [92, 1] = "Get Zero Star";
		MissionsText [92, 2] = "beat the timer\n 20";

		MissionsText [93, 0] = "Get One Star";
		MissionsText [93, 1] = "Get Zero Star";
		MissionsText [93, 2] = "beat the timer\n 21";

		MissionsText [94, 0] = "Get One Star";
		MissionsText [94, 1] = "Get Zero Star";
		MissionsText [94, 2] = "beat the timer\n 20";

		MissionsText [95, 0] = "Get One Star";
		MissionsText [95, 1] = "Get Zero Star";
		MissionsText [95, 2] = "beat the timer\n 22";

		MissionsText [96, 0] = "Get One Star";
		MissionsText [96, 1] = "Get Zero Star";
		MissionsText [96, 2] = "beat the timer\n 22";

		MissionsText [97, 0] = "Get One Star";
		MissionsText [97, 1] = "Get Zero Star";
		MissionsText [97, 2] = "beat the timer\n 23";

		MissionsText [98, 0] = "Get One Star";
		MissionsText [98, 1] = "Get Zero Star";
		MissionsText [98, 2] = "beat the timer\n 24";

		MissionsText [99, 0] = "Get One Star";
		MissionsText [99, 1] = "Get Zero Star";
		MissionsText [99, 2] = "beat the timer\n 25";

		MissionsText [100, 0] = "Get One Star";
		MissionsText [100, 1] = "Get Zero Star";
		MissionsText [100, 2] = "beat the timer\n 26";

		MissionsText [101, 0] = "Get One Star";
		MissionsText [101, 1] = "Get Zero Star";
		MissionsText [101, 2] = "beat the timer\n 22";

		MissionsText [102, 0] = "Get One Star";
		MissionsText [102, 1] = "Get Zero Star";
		MissionsText [102, 2] = "beat the timer\n 18";

		MissionsText [103, 0] = "Get One Star";
		MissionsText [103, 1] = "Get Zero Star";
		MissionsText [103, 2] = "beat the timer\n 27";

		MissionsText [104, 0] = "Get One Star";
		MissionsText [104, 1] = "Get Zero Star";
		MissionsText [104, 2] = "beat the timer\n 22";

		MissionsText [105, 0] = "Get One Star";
		MissionsText [105, 1] = "Get Zero Star";
		MissionsText [105, 2] = "beat the timer\n 25";

		MissionsText [106, 0] = "Get One Star";
		MissionsText [106, 1] = "Get Zero Star";
		MissionsText [106, 2] = "beat the timer\n 29";

		MissionsText [107, 0] = "Get One Star";
		MissionsText [107, 1] = "Get Zero Star";
		MissionsText [107, 2] = "beat the timer\n 29";

		MissionsText [108, 0] = "Get One Star";
		MissionsText [108, 1] = "Get Zero Star";
		MissionsText [108, 2] = "beat the timer\n 27";

		MissionsText [109, 0] = "Get One Star";
		MissionsText [109, 1] = "Get Zero Star";
		MissionsText [109, 2] = "beat the timer\n 29";

		MissionsText [110, 0] = "Get One Star";
		MissionsText [110, 1] = "Get Zero Star";
		MissionsText [110, 2] = "beat the timer\n 25";

		MissionsText [111, 0] = "Get One Star";
		MissionsText [111, 1] = "Get Zero Star";
		// Levels 111 to 116 show limits of only 4 to 6, well below the 20s used by the levels just
		// before them.
		MissionsText [111, 2] = "beat the timer\n 5";

		MissionsText [112, 0] = "Get One Star";
		MissionsText [112, 1] = "Get Zero Star";
		MissionsText [112, 2] = "beat the timer\n 5";

		MissionsText [113, 0] = "Get One Star";
		MissionsText [113, 1] = "Get Zero Star";
		MissionsText [113, 2] = "beat the timer\n 4";

		MissionsText [114, 0] = "Get One Star";
		MissionsText [114, 1] = "Get Zero Star";
		MissionsText [114, 2] = "beat the timer\n 6";

		MissionsText [115, 0] = "Get One Star";
		MissionsText [115, 1] = "Get Zero Star";
		MissionsText [115, 2] = "beat the timer\n 4";

		MissionsText [116, 0] = "Get One Star";
		MissionsText [116, 1] = "Get Zero Star";
		MissionsText [116, 2] = "beat the timer\n 5";

		MissionsText [117, 0] = "Get One Star";
		MissionsText [117, 1] = "Get Zero Star";
		MissionsText [117, 2] = "beat the timer\n 9";

		MissionsText [118, 0] = "Get One Star";
		MissionsText [118, 1] = "Get Zero Star";
		MissionsText [118, 2] = "beat the timer\n 14";

		MissionsText [119, 0] = "Get One Star";
		MissionsText [119, 1] = "Get Zero Star";
		MissionsText [119, 2] = "beat the timer\n 10";

		MissionsText [120, 0] = "Get One Star";
		MissionsText [120, 1] = "Get Zero Star";
		MissionsText [120, 2] = "beat the timer\n 14";

		MissionsText [121, 0] = "Get One Star";
		MissionsText [121, 1] = "Get Zero Star";
		MissionsText [121, 2] = "beat the timer\n 11";

		MissionsText [122, 0] = "Get One Star";
		MissionsText [122, 1] = "Get Zero Star";
		MissionsText [122, 2] = "beat the timer\n 11";

		MissionsText [123, 0] = "Get One Star";
		MissionsText [123, 1] = "Get Zero Star";
		MissionsText [123, 2] = "beat the timer\n 25";

		MissionsText [124, 0] = "Get One Star";
		MissionsText [124, 1] = "Get Zero Star";
		MissionsText [124, 2] = "beat the timer\n 17";

		MissionsText [125, 0] = "Get One Star";
		MissionsText [125, 1] = "Get Zero Star";
		MissionsText [125, 2] = "beat the timer\n 15";

		MissionsText [126, 0] = "Get One Star";
		MissionsText [126, 1] = "Get Zero Star";
		MissionsText [126, 2] = "beat the timer\n 25";

		MissionsText [127, 0] = "Get One Star";
		MissionsText [127, 1] = "Get Zero Star";
		MissionsText [127, 2] = "beat the timer\n 24";

		MissionsText [128, 0] = "Get One Star";
		MissionsText [128, 1] = "Get Zero Star";
		MissionsText [128, 2] = "beat the timer\n 25";

		MissionsText [129, 0] = "Get One Star";
		MissionsText [129, 1] = "Get Zero Star";
		MissionsText [129, 2] = "beat the timer\n 25";

		MissionsText [130, 0] = "Get One Star";
		MissionsText [130, 1] = "Get Zero Star";
		MissionsText [130, 2] = "beat the timer\n 28";

		MissionsText [131, 0] = "Get One Star";
		MissionsText [131, 1] = "Get Zero Star";
		MissionsText [131, 2] = "beat the timer\n 28";

		MissionsText [132, 0] = "Get One Star";
		MissionsText [132, 1] = "Get Zero Star";
		// Level 132 shows 50, the largest limit in the table. Level 135 shows the same value.
		MissionsText [132, 2] = "beat the timer\n 50";

		MissionsText [133, 0] = "Get One Star";
		MissionsText [133, 1] = "Get Zero Star";
		MissionsText [133, 2] = "beat the timer\n 40";

		MissionsText [134, 0] = "Get One Star";
		MissionsText [134, 1] = "Get Zero Star";
		MissionsText [134, 2] = "beat the timer\n 40";

		MissionsText [135, 0] = "Get One Star";
		MissionsText [135, 1] = "Get Zero Star";
		MissionsText [135, 2] = "beat the timer\n 50";

		MissionsText [136, 0] = "Get One Star";
		MissionsText [136, 1] = "Get Zero Star";
		MissionsText [136, 2] = "beat the timer\n 40";

		MissionsText [137, 0] = "Get One Star";
		MissionsText [137, 1] = "Get Zero Star";
		MissionsText [137, 2] = "beat the timer\n 25";

		MissionsText [138, 0] = "Get One Star";
		MissionsText [138, 1] = "Get Zero Star";
		MissionsText [138, 2] = "beat the timer\n 40";

		MissionsText [139, 0] = "Get One Star";
		MissionsText [139, 1] = "Get Zero Star";
		MissionsText [139, 2] = "beat the timer\n 25";

		MissionsText [140, 0] = "Get One Star";
		MissionsText [140, 1] = "Get Zero Star";
		// Index 140 is the last valid row. Adding a level 141 needs TotalLevels raised first;
		// otherwise this style of assignment throws IndexOutOfRangeException and Start stops
		// partway, leaving later rows null.
		MissionsText [140, 2] = "beat the timer\n 35";



	}
    /// <summary>
    /// Records a mission result for the level in LevelSelection.Instance.Lno, not for a level
    /// passed in. MissionNo is the 1-based mission number. The stored value only ever goes up: when
    /// Value is not greater than what is saved, nothing is written.
    /// </summary>
    public void SetMissionStar(int MissionNo, int Value)
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never set. The first call with Value 1
        // therefore writes, and later calls with 1 fail the strict greater-than test and leave the
        // key alone.
        if (Value > this.GetStarForMission(MissionNo, LevelSelection.Instance.Lno))
        {
            // Builds the key from the level and mission, for example level 12 and mission 3 give
            // "Mission12_3". Nothing in this class calls PlayerPrefs.Save, so when the value
            // reaches disk depends on Unity's own saving.
            PlayerPrefs.SetInt("Mission" + LevelSelection.Instance.Lno + "_" + MissionNo, Value);
        }
    }
    /// <summary>
    /// Reads the saved value for any level. SetMissionStar is its only caller shown and always
    /// passes the current Lno.
    /// </summary>
    private int GetStarForMission(int MissionNo, int CurrLevelNo)
    {
        // The key must be built exactly as in SetMissionStar, or reads and writes would use
        // different entries.
        return PlayerPrefs.GetInt("Mission" + CurrLevelNo + "_" + MissionNo);
    }
    /// <summary>
    /// Puts the icons and label into the same state that MissionSelect(0) produces, without reading
    /// the table or LevelSelection. It therefore works even before Start has filled MissionsText.
    /// </summary>
    public void MissionReset()
    {
        this.ThreeStarGo.SetActive(false);
        this.ZeroStarGo.SetActive(true);
        this.TimerGo.SetActive(true);
        // Hard-coded copy of column 0 text, which is the same for every level. If column 0 text
        // changes in Start, this string does not follow.
        this.MissionText.text = "Get One Star";
    }
    /// <summary>
    /// Shows mission num (0, 1 or 2) for the current level. Values outside 0 to 2 change nothing
    /// except lvlno. A level number of 141 or more, or below 0, throws IndexOutOfRangeException at
    /// the table read.
    /// </summary>
    public void MissionSelect(int num)
    {
        // Reads the level once so all three branches index the same row.
        this.lvlno = LevelSelection.Instance.Lno;
        // The three ifs are separate rather than else-if. Since num can match only one of them, at
        // most one branch runs.
        if (num == 0)
        {
            this.ThreeStarGo.SetActive(false);
            this.ZeroStarGo.SetActive(true);
            this.TimerGo.SetActive(true);
            // Row lvlno, column 0. For level 5 this gives "Get One Star".
            this.MissionText.text = this.MissionsText[this.lvlno, num];
            print("called 1");
        }
        // Zero-star mission. ZeroStarGo is the object hidden here.
        if (num == 1)
        {
            this.ThreeStarGo.SetActive(true);
            this.ZeroStarGo.SetActive(false);
            this.TimerGo.SetActive(true);
            this.MissionText.text = this.MissionsText[this.lvlno, num];
            print("called 2");
        }
        // Timer mission. TimerGo is hidden, and the label shows the two-line "beat the timer" text
        // with that level's limit.
        if (num == 2)
        {
            this.ThreeStarGo.SetActive(true);
            this.ZeroStarGo.SetActive(true);
            this.TimerGo.SetActive(false);
            this.MissionText.text = this.MissionsText[this.lvlno, num];
            print("called 3");
        }
    }
	/// <summary>
	/// Records mission missionNum as 1 when LevelSelection's gained star count equals requiredStars
	/// exactly. For example, with requiredStars 1, a count of 2 or 3 records nothing.
	/// </summary>
	void FirstMissionStars(int missionNum,int requiredStars)
	{
		if (LevelSelection.Instance.GainedStarsCount == requiredStars) 
		{
			SetMissionStar (missionNum, 1);
		}

	}
	/// <summary>
	/// Same test as FirstMissionStars. MissionsValueSetting calls it with 0, so it records mission
	/// 2 only when no stars were gained.
	/// </summary>
	void SecondMissionStars(int missionNum,int requiredStars)
	{
		if (LevelSelection.Instance.GainedStarsCount == requiredStars) 
		{
			SetMissionStar (missionNum, 1);
		}

	}
	/// <summary>
	/// Records mission missionNum when LevelSelection's TimeCount is at or under the limit. The
	/// test is inclusive: with a limit of 10, a count of 10 passes and 10.5 does not.
	/// </summary>
	void BeatTimer(int missionNum,float time)
	{
		if (LevelSelection.Instance.TimeCount <= time) 
		{
			SetMissionStar (missionNum, 1);
		}

	}
	void GainTwoStars(int missionNum)
	{

	}
	void GainOneStars(int missionNum)
	{
	}
	void GainThreeStarsBeatTimer(int missionNum)
	{

	}
    /// <summary>
    /// Checks all three missions for the current level against the values LevelSelection holds at
    /// the moment of the call. GainedStarsCount and TimeCount must already reflect the run being
    /// judged before this is called. Because missions 1 and 2 need exactly one and exactly zero
    /// stars, one call can record at most one of them, plus the timer mission independently.
    /// </summary>
    public void MissionsValueSetting()
    {
		// There is no default case. A level number of 0, a negative number, or anything above 140
		// records no mission at all.
		switch (LevelSelection.Instance.Lno) 
		{
		// Each case calls the same three checks in the same order. The cases differ only in the
		// BeatTimer limit.
		case 1:
			{
				// Mission 1 passes when exactly one star was gained. It is stored under
				// "Mission1_1" for this level.
				FirstMissionStars (1, 1);
				// Mission 2 passes when zero stars were gained. It is stored under "Mission1_2"
				// for this level.
				SecondMissionStars (2, 0);
				// Mission 3 passes when TimeCount is at most 10. For example, a count of 9.8
				// stores 1 under "Mission1_3" unless 1 or more is already saved there.
				BeatTimer (3, 10);
				break;
			}
		case 2:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 3:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 4:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 5:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 6:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 7:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 8:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 9:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 10:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 11:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 12:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				// Level 12 is the first to use 15. This matches the "beat the timer\n 15" text in
				// row 12 of MissionsText.
				BeatTimer (3, 15);
				break;
			}
		case 13:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 14:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 15:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 16:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 17:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 18:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 19:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 18);
				break;
			}
		case 20:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 18);
				break;
			}
		case 21:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 22:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 12);
				break;
			}
		case 23:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 14);
				break;
			}
		case 24:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 25:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 13);
				break;
			}
		case 26:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 12);
				break;
			}
		case 27:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 28:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 12);
				break;
			}
		case 29:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 18);
				break;
			}
		case 30:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 18);
				break;
			}
		case 31:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 32:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 33:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 13);
				break;
			}
		case 34:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 13);
				break;
			}
		case 35:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 25);
				break;
			}
		case 36:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 22);
				break;
			}
		case 37:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 16);
				break;
			}
		case 38:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 30);
				break;
			}
		case 39:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 16);
				break;
			}
		case 40:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 16);
				break;
			}
		case 41:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 18);
				break;
			}
		case 42:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 16);
				break;
			}
		case 43:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 21);
				break;
			}
		case 44:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 30);
				break;
			}
		case 45:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 30);
				break;
			}
		case 46:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 21);
				break;
			}
		case 47:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 32);
				break;
			}
		case 48:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 23);
				break;
			}
		case 49:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 30);
				break;
			}
		case 50:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 22);
				break;
			}
		case 51:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				// Level 51 has the strictest limit, 3. With TimeCount 3.2, only missions 1 or 2
				// can be recorded on this call.
				BeatTimer (3, 3);
				break;
			}
		case 52:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 5);
				break;
			}
		case 53:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 7);
				break;
			}
		case 54:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 9);
				break;
			}
		case 55:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 56:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 16);
				break;
			}
		case 57:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 16);
				break;
			}
		case 58:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 59:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 16);
				break;
			}
		case 60:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 20);
				break;
			}
		case 61:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 20);
				break;
			}
		case 62:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 63:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 18);
				break;
			}
		case 64:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 18);
				break;
			}
		case 65:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 20);
				break;
			}
		case 66:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 20);
				break;
			}
		case 67:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 21);
				break;
			}
		case 68:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 22);
				break;
			}
		case 69:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 23);
				break;
			}
		case 70:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 24);
				break;
			}
		case 71:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 21);
				break;
			}
		case 72:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 23);
				break;
			}
		case 73:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 20);
				break;
			}
		case 74:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 25);
				break;
			}
		case 75:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 18);
				break;
			}
		case 76:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 22);
				break;
			}
		case 77:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 28);
				break;
			}
		case 78:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 25);
				break;
			}
		case 79:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 22);
				break;
			}
		case 80:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 28);
				break;
			}
		case 81:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 7);
				break;
			}
		case 82:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 12);
				break;
			}
		case 83:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 84:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 18);
				break;
			}
		case 85:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 19);
				break;
			}
		case 86:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 17);
				break;
			}
		case 87:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 18);
				break;
			}
		case 88:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 17);
				break;
			}
		case 89:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 18);
				break;
			}
		case 90:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 22);
				break;
			}
		case 91:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 17);
				break;
			}
		case 92:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 20);
				break;
			}
		case 93:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 21);
				break;
			}
		case 94:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 20);
				break;
			}
		case 95:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 22);
				break;
			}
		case 96:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 22);
				break;
			}
		case 97:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 23);
				break;
			}
		case 98:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 24);
				break;
			}
		case 99:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 25);
				break;
			}
		case 100:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 26);
				break;
			}
		case 101:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 22);
				break;
			}
		case 102:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 18);
				break;
			}
		case 103:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 27);
				break;
			}
		case 104:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 22);
				break;
			}
		case 105:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 25);
				break;
			}
		case 106:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 29);
				break;
			}
		case 107:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 29);
				break;
			}
		case 108:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 27);
				break;
			}
		case 109:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 29);
				break;
			}
		case 110:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 25);
				break;
			}
		case 111:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				// Levels 111 to 116 use limits between 4 and 6, matching the low numbers shown in
				// their MissionsText rows.
				BeatTimer (3, 5);
				break;
			}
		case 112:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 5);
				break;
			}
		case 113:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 4);
				break;
			}
		case 114:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 6);
				break;
			}
		case 115:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 4);
				break;
			}
		case 116:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 5);
				break;
			}
		case 117:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 9);
				break;
			}
		case 118:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 14);
				break;
			}
		case 119:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 10);
				break;
			}
		case 120:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 14);
				break;
			}
		case 121:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 11);
				break;
			}
		case 122:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 11);
				break;
			}
		case 123:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 25);
				break;
			}
		case 124:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 17);
				break;
			}
		case 125:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 15);
				break;
			}
		case 126:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 25);
				break;
			}
		case 127:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 24);
				break;
			}
		case 128:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 25);
				break;
			}
		case 129:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 25);
				break;
			}
		case 130:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 28);
				break;
			}
		case 131:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 28);
				break;
			}
		case 132:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				// Level 132 allows the most time, 50, shared only with level 135.
				BeatTimer (3, 50);
				break;
			}
		case 133:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 40);
				break;
			}
		case 134:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 40);
				break;
			}
		case 135:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 50);
				break;
			}
		case 136:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 40);
				break;
			}
		case 137:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 25);
				break;
			}
		case 138:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 40);
				break;
			}
		case 139:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				BeatTimer (3, 25);
				break;
			}
		case 140:
			{
				FirstMissionStars (1, 1);
				SecondMissionStars (2, 0);
				// Last handled level. Any level added beyond 140 needs its own case here as well
				// as a row in MissionsText, or its missions are never recorded.
				BeatTimer (3, 35);
				break;
			}

		
		
		}
		
		
       
    }

	private void Update ()
	{
	}

}
