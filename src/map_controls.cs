/*
 * Runs a node-by-node walk along a fixed chain of 211 map positions and reports which directions
 * are open from the current node. Start fills mapPoints, reads the active save slot's per-realm
 * unlock values from PlayerPrefs, and copies each unlocked realm into realm_progress_scr. Update
 * then works as a step machine on mapPointsIndex: while updateMapPoint is true and realmEntered is
 * false, each call consumes at most one of the movedUp/Down/Left/Right requests and moves the
 * index by one. It then publishes the four *Available flags and the neighbouring positions for one
 * node, and clears every request. After two such calls it disarms itself and clears heroMakingMove
 * on the hero's map_hero_controls; nothing in this class re-arms updateMapPoint after Start. Some
 * links on the chain open only when the matching realm was loaded as unlocked.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class map_controls : UnityEngine.MonoBehaviour {
	[UnityEngine.HideInInspector]
	public UnityEngine.Transform hero;
	[UnityEngine.HideInInspector]
	public map_hero_controls heroControls;
	[UnityEngine.HideInInspector]
	public bool upAvailable;
	[UnityEngine.HideInInspector]
	public bool downAvailable;
	[UnityEngine.HideInInspector]
	public bool rightAvailable;
	[UnityEngine.HideInInspector]
	public bool leftAvailable;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 currentMapPoint;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 upwardMapPoint;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 downwardMapPoint;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 rightwardMapPoint;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 leftwardMapPoint;
	[UnityEngine.HideInInspector]
	public bool movedUp;
	[UnityEngine.HideInInspector]
	public bool movedDown;
	[UnityEngine.HideInInspector]
	public bool movedRight;
	[UnityEngine.HideInInspector]
	public bool movedLeft;
	[UnityEngine.HideInInspector]
	public int numOfMapPoints;
	[UnityEngine.HideInInspector]
	public int mapPointsIndex;
	/// <summary>
	/// Node positions in walking order, sized 211 here and filled entirely in Start. Every z is 0.
	/// Adjacent indices are the only links: index i connects to i-1 and i+1 and nothing else.
	/// </summary>
	UnityEngine.Vector3[] mapPoints = new UnityEngine.Vector3[(211)];
	[UnityEngine.HideInInspector]
	public bool updateMapPoint;
	[UnityEngine.HideInInspector]
	public int updateIndex;
	[UnityEngine.HideInInspector]
	public bool realmEntered;
	[UnityEngine.HideInInspector]
	public bool realm1Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm2Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm3Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm4Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm5Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm6Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm7Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm8Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm9Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm10Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm11Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm12Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm13Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm14Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm15Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm16Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm17Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm18Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm19Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm20Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm21Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm22Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm23Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm24Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm25Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm26Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm27Unlocked;
	[UnityEngine.HideInInspector]
	public bool realm28Unlocked;
	[UnityEngine.HideInInspector]
	public realm_progress_scr realmProgressControls;
	[UnityEngine.HideInInspector]
	public string activeSlot;
	
	/// <summary>
	/// Unity runs Start once before this component's first Update, so mapPoints and the unlock
	/// flags are ready when Update's first call reads them. The order is: find the hero and its
	/// controls, arm the first refresh, fill the 211 points, set the index to node 0, then read the
	/// unlocks. Because the hero lookup comes first, a failure there leaves mapPoints as 211 zero
	/// vectors.
	/// </summary>
	public virtual void Start() {
		// GameObject.Find returns null when no active object has that name, and calling
		// GetComponent on that null throws a NullReferenceException, ending Start here.
		this.hero = ((UnityEngine.Transform)(UnityEngine.GameObject.Find("hero").GetComponent(typeof(UnityEngine.Transform))));
		this.heroControls = ((map_hero_controls)(this.hero.GetComponent(typeof(map_hero_controls))));
		// Arms the first refresh. Node 0's branch publishes that only right is open and sets
		// rightwardMapPoint to mapPoints[1].
		this.updateMapPoint = true;
		// Equal to the array size declared on mapPoints; every index from 0 to 210 is assigned
		// below.
		this.numOfMapPoints = 211;
		// Points in walking order. Update fixes the direction label for each link in its branches
		// rather than working it out from these values. Example: 0 → 1 moves x from -7.85 to -7.28
		// (+0.57) while y changes by 0.05, and node 0's branch calls that link rightward.
		this.mapPoints[0] = new UnityEngine.Vector3((-7.85f), (-2.67f), 0);
		this.mapPoints[1] = new UnityEngine.Vector3((-7.28f), (-2.72f), 0);
		this.mapPoints[2] = new UnityEngine.Vector3((-6.7f), (-2.79f), 0);
		this.mapPoints[3] = new UnityEngine.Vector3((-6.05f), (-2.75f), 0);
		this.mapPoints[4] = new UnityEngine.Vector3((-5.43f), (-2.67f), 0);
		this.mapPoints[5] = new UnityEngine.Vector3((-4.76f), (-2.57f), 0);
		this.mapPoints[6] = new UnityEngine.Vector3((-4.11f), (-2.53f), 0);
		this.mapPoints[7] = new UnityEngine.Vector3((-3.62f), (-2.7f), 0);
		this.mapPoints[8] = new UnityEngine.Vector3((-3.19f), (-2.8f), 0);
		// Point 8 → 9 raises y from -2.8 to -2.42 (+0.38) while x moves only 0.07. Node 8's branch
		// names this link up, which makes index 8 the first turn of the chain.
		this.mapPoints[9] = new UnityEngine.Vector3((-3.12f), (-2.42f), 0);
		this.mapPoints[10] = new UnityEngine.Vector3((-3.08f), (-1.96f), 0);
		this.mapPoints[11] = new UnityEngine.Vector3((-3.15f), (-1.5f), 0);
		this.mapPoints[12] = new UnityEngine.Vector3((-3.23f), (-0.96f), 0);
		this.mapPoints[13] = new UnityEngine.Vector3((-3.47f), (-0.5f), 0);
		this.mapPoints[14] = new UnityEngine.Vector3((-3.51f), 0.04f, 0);
		this.mapPoints[15] = new UnityEngine.Vector3((-3.15f), 0.36f, 0);
		this.mapPoints[16] = new UnityEngine.Vector3((-2.71f), 0.41f, 0);
		this.mapPoints[17] = new UnityEngine.Vector3((-2.16f), 0.37f, 0);
		this.mapPoints[18] = new UnityEngine.Vector3((-1.57f), 0.26f, 0);
		this.mapPoints[19] = new UnityEngine.Vector3((-1.3f), (-0.26f), 0);
		this.mapPoints[20] = new UnityEngine.Vector3((-1.05f), (-0.77f), 0);
		this.mapPoints[21] = new UnityEngine.Vector3((-0.91f), (-1.31f), 0);
		this.mapPoints[22] = new UnityEngine.Vector3((-0.84f), (-1.79f), 0);
		this.mapPoints[23] = new UnityEngine.Vector3((-0.62f), (-2.32f), 0);
		this.mapPoints[24] = new UnityEngine.Vector3(0.02f, (-2.23f), 0);
		this.mapPoints[25] = new UnityEngine.Vector3(0.43f, (-2.21f), 0);
		this.mapPoints[26] = new UnityEngine.Vector3(0.91f, (-2.19f), 0);
		this.mapPoints[27] = new UnityEngine.Vector3(1.37f, (-2.15f), 0);
		this.mapPoints[28] = new UnityEngine.Vector3(1.8f, (-2.04f), 0);
		this.mapPoints[29] = new UnityEngine.Vector3(2.1f, (-1.83f), 0);
		this.mapPoints[30] = new UnityEngine.Vector3(2.09f, (-1.46f), 0);
		this.mapPoints[31] = new UnityEngine.Vector3(1.98f, (-0.92f), 0);
		this.mapPoints[32] = new UnityEngine.Vector3(1.95f, (-0.39f), 0);
		// Node 34 names the link to 33 "down", yet 34 → 33 changes x by -0.34 and y by only -0.17.
		// Labels come from the branches, not from these values, so moving a point here does not
		// change which request reaches it.
		this.mapPoints[33] = new UnityEngine.Vector3(2.21f, 0.06f, 0);
		this.mapPoints[34] = new UnityEngine.Vector3(2.55f, 0.23f, 0);
		this.mapPoints[35] = new UnityEngine.Vector3(3f, 0.27f, 0);
		this.mapPoints[36] = new UnityEngine.Vector3(3.56f, 0.37f, 0);
		this.mapPoints[37] = new UnityEngine.Vector3(4.15f, 0.49f, 0);
		this.mapPoints[38] = new UnityEngine.Vector3(4.74f, 0.62f, 0);
		this.mapPoints[39] = new UnityEngine.Vector3(5.37f, 0.65f, 0);
		this.mapPoints[40] = new UnityEngine.Vector3(5.95f, 0.54f, 0);
		this.mapPoints[41] = new UnityEngine.Vector3(5.74f, 0.05f, 0);
		this.mapPoints[42] = new UnityEngine.Vector3(5.55f, (-0.5f), 0);
		this.mapPoints[43] = new UnityEngine.Vector3(5.33f, (-1.1f), 0);
		this.mapPoints[44] = new UnityEngine.Vector3(5.12f, (-1.76f), 0);
		this.mapPoints[45] = new UnityEngine.Vector3(5.04f, (-2.38f), 0);
		this.mapPoints[46] = new UnityEngine.Vector3(5.13f, (-2.95f), 0);
		this.mapPoints[47] = new UnityEngine.Vector3(5.43f, (-3.45f), 0);
		this.mapPoints[48] = new UnityEngine.Vector3(5.99f, (-3.39f), 0);
		this.mapPoints[49] = new UnityEngine.Vector3(6.52f, (-3.3f), 0);
		this.mapPoints[50] = new UnityEngine.Vector3(7.06f, (-3.21f), 0);
		this.mapPoints[51] = new UnityEngine.Vector3(7.57f, (-3.12f), 0);
		this.mapPoints[52] = new UnityEngine.Vector3(8f, (-3.02f), 0);
		this.mapPoints[53] = new UnityEngine.Vector3(8f, (-2.53f), 0);
		this.mapPoints[54] = new UnityEngine.Vector3(7.97f, (-1.92f), 0);
		this.mapPoints[55] = new UnityEngine.Vector3(7.89f, (-1.1f), 0);
		this.mapPoints[56] = new UnityEngine.Vector3(8.7f, (-0.87f), 0);
		this.mapPoints[57] = new UnityEngine.Vector3(9.36f, (-0.75f), 0);
		this.mapPoints[58] = new UnityEngine.Vector3(10.06f, (-0.68f), 0);
		this.mapPoints[59] = new UnityEngine.Vector3(10.82f, (-0.7f), 0);
		this.mapPoints[60] = new UnityEngine.Vector3(11.53f, (-0.78f), 0);
		this.mapPoints[61] = new UnityEngine.Vector3(11.38f, (-0.05f), 0);
		this.mapPoints[62] = new UnityEngine.Vector3(11.14f, 0.64f, 0);
		this.mapPoints[63] = new UnityEngine.Vector3(10.9f, 1.31f, 0);
		this.mapPoints[64] = new UnityEngine.Vector3(10.99f, 1.95f, 0);
		this.mapPoints[65] = new UnityEngine.Vector3(11.62f, 2.11f, 0);
		this.mapPoints[66] = new UnityEngine.Vector3(12.29f, 2.12f, 0);
		this.mapPoints[67] = new UnityEngine.Vector3(12.97f, 2.14f, 0);
		this.mapPoints[68] = new UnityEngine.Vector3(13.59f, 2.07f, 0);
		this.mapPoints[69] = new UnityEngine.Vector3(14.25f, 2.02f, 0);
		this.mapPoints[70] = new UnityEngine.Vector3(15.11f, 1.93f, 0);
		this.mapPoints[71] = new UnityEngine.Vector3(16f, 1.91f, 0);
		this.mapPoints[72] = new UnityEngine.Vector3(16.86f, 2f, 0);
		this.mapPoints[73] = new UnityEngine.Vector3(17.64f, 1.77f, 0);
		this.mapPoints[74] = new UnityEngine.Vector3(18.21f, 1.36f, 0);
		this.mapPoints[75] = new UnityEngine.Vector3(18.31f, 0.7f, 0);
		this.mapPoints[76] = new UnityEngine.Vector3(18.22f, 0.05f, 0);
		this.mapPoints[77] = new UnityEngine.Vector3(18.04f, (-0.57f), 0);
		this.mapPoints[78] = new UnityEngine.Vector3(17.96f, (-1.15f), 0);
		// Point 79 lies left of 78 (x 17.96 → 17.4). From node 78 onward to 82, left is the
		// forward direction and right leads back.
		this.mapPoints[79] = new UnityEngine.Vector3(17.4f, (-1f), 0);
		this.mapPoints[80] = new UnityEngine.Vector3(16.62f, (-0.75f), 0);
		this.mapPoints[81] = new UnityEngine.Vector3(15.74f, (-0.59f), 0);
		this.mapPoints[82] = new UnityEngine.Vector3(14.95f, (-0.51f), 0);
		this.mapPoints[83] = new UnityEngine.Vector3(14.5f, (-1.03f), 0);
		this.mapPoints[84] = new UnityEngine.Vector3(14.13f, (-1.75f), 0);
		this.mapPoints[85] = new UnityEngine.Vector3(14.12f, (-2.44f), 0);
		this.mapPoints[86] = new UnityEngine.Vector3(14.77f, (-2.62f), 0);
		this.mapPoints[87] = new UnityEngine.Vector3(15.58f, (-2.91f), 0);
		this.mapPoints[88] = new UnityEngine.Vector3(16.35f, (-3.15f), 0);
		this.mapPoints[89] = new UnityEngine.Vector3(17.05f, (-3.3f), 0);
		this.mapPoints[90] = new UnityEngine.Vector3(17.89f, (-3.28f), 0);
		this.mapPoints[91] = new UnityEngine.Vector3(18.56f, (-3.04f), 0);
		this.mapPoints[92] = new UnityEngine.Vector3(18.95f, (-2.53f), 0);
		this.mapPoints[93] = new UnityEngine.Vector3(19.22f, (-1.77f), 0);
		this.mapPoints[94] = new UnityEngine.Vector3(19.46f, (-1.05f), 0);
		this.mapPoints[95] = new UnityEngine.Vector3(19.69f, (-0.28f), 0);
		this.mapPoints[96] = new UnityEngine.Vector3(19.96f, 0.56f, 0);
		this.mapPoints[97] = new UnityEngine.Vector3(20.12f, 1.46f, 0);
		this.mapPoints[98] = new UnityEngine.Vector3(20.13f, 2.15f, 0);
		this.mapPoints[99] = new UnityEngine.Vector3(20.73f, 2.17f, 0);
		this.mapPoints[100] = new UnityEngine.Vector3(21.44f, 2.02f, 0);
		this.mapPoints[101] = new UnityEngine.Vector3(22.06f, 1.82f, 0);
		this.mapPoints[102] = new UnityEngine.Vector3(22.66f, 1.6f, 0);
		this.mapPoints[103] = new UnityEngine.Vector3(23.23f, 1.6f, 0);
		this.mapPoints[104] = new UnityEngine.Vector3(23.97f, 1.46f, 0);
		this.mapPoints[105] = new UnityEngine.Vector3(24.55f, 1.23f, 0);
		this.mapPoints[106] = new UnityEngine.Vector3(24.93f, 0.71f, 0);
		this.mapPoints[107] = new UnityEngine.Vector3(25.52f, 0.25f, 0);
		this.mapPoints[108] = new UnityEngine.Vector3(26.08f, (-0.43f), 0);
		this.mapPoints[109] = new UnityEngine.Vector3(26.36f, (-1.22f), 0);
		this.mapPoints[110] = new UnityEngine.Vector3(26.42f, (-2.08f), 0);
		this.mapPoints[111] = new UnityEngine.Vector3(26.35f, (-2.98f), 0);
		this.mapPoints[112] = new UnityEngine.Vector3(26.04f, (-3.81f), 0);
		this.mapPoints[113] = new UnityEngine.Vector3(25.91f, (-4.62f), 0);
		this.mapPoints[114] = new UnityEngine.Vector3(25.99f, (-5.43f), 0);
		this.mapPoints[115] = new UnityEngine.Vector3(25.97f, (-6.18f), 0);
		this.mapPoints[116] = new UnityEngine.Vector3(25.88f, (-6.86f), 0);
		this.mapPoints[117] = new UnityEngine.Vector3(25.85f, (-7.8f), 0);
		this.mapPoints[118] = new UnityEngine.Vector3(25.81f, (-8.73f), 0);
		this.mapPoints[119] = new UnityEngine.Vector3(25.76f, (-9.6f), 0);
		this.mapPoints[120] = new UnityEngine.Vector3(25.88f, (-10.36f), 0);
		this.mapPoints[121] = new UnityEngine.Vector3(25.26f, (-10.7f), 0);
		this.mapPoints[122] = new UnityEngine.Vector3(24.55f, (-10.81f), 0);
		this.mapPoints[123] = new UnityEngine.Vector3(23.86f, (-10.8f), 0);
		this.mapPoints[124] = new UnityEngine.Vector3(23.21f, (-10.76f), 0);
		this.mapPoints[125] = new UnityEngine.Vector3(22.68f, (-10.72f), 0);
		this.mapPoints[126] = new UnityEngine.Vector3(22.54f, (-10.1f), 0);
		this.mapPoints[127] = new UnityEngine.Vector3(22.66f, (-9.31f), 0);
		this.mapPoints[128] = new UnityEngine.Vector3(22.89f, (-8.58f), 0);
		this.mapPoints[129] = new UnityEngine.Vector3(23.16f, (-7.83f), 0);
		this.mapPoints[130] = new UnityEngine.Vector3(23.2f, (-6.99f), 0);
		this.mapPoints[131] = new UnityEngine.Vector3(23.15f, (-6.28f), 0);
		this.mapPoints[132] = new UnityEngine.Vector3(22.49f, (-6.4f), 0);
		this.mapPoints[133] = new UnityEngine.Vector3(21.58f, (-6.62f), 0);
		this.mapPoints[134] = new UnityEngine.Vector3(20.71f, (-6.87f), 0);
		this.mapPoints[135] = new UnityEngine.Vector3(20.01f, (-6.49f), 0);
		this.mapPoints[136] = new UnityEngine.Vector3(19.27f, (-6.19f), 0);
		this.mapPoints[137] = new UnityEngine.Vector3(18.67f, (-6.28f), 0);
		this.mapPoints[138] = new UnityEngine.Vector3(18.64f, (-6.86f), 0);
		this.mapPoints[139] = new UnityEngine.Vector3(18.57f, (-7.47f), 0);
		this.mapPoints[140] = new UnityEngine.Vector3(18.56f, (-8.13f), 0);
		this.mapPoints[141] = new UnityEngine.Vector3(18.65f, (-8.91f), 0);
		this.mapPoints[142] = new UnityEngine.Vector3(18.73f, (-9.76f), 0);
		this.mapPoints[143] = new UnityEngine.Vector3(18.7f, (-10.35f), 0);
		this.mapPoints[144] = new UnityEngine.Vector3(18f, (-10.47f), 0);
		this.mapPoints[145] = new UnityEngine.Vector3(17.17f, (-10.49f), 0);
		this.mapPoints[146] = new UnityEngine.Vector3(16.28f, (-10.24f), 0);
		this.mapPoints[147] = new UnityEngine.Vector3(15.56f, (-9.85f), 0);
		this.mapPoints[148] = new UnityEngine.Vector3(15.43f, (-9f), 0);
		this.mapPoints[149] = new UnityEngine.Vector3(15.21f, (-8.18f), 0);
		this.mapPoints[150] = new UnityEngine.Vector3(14.91f, (-7.43f), 0);
		this.mapPoints[151] = new UnityEngine.Vector3(14.35f, (-6.8f), 0);
		this.mapPoints[152] = new UnityEngine.Vector3(13.75f, (-6.2f), 0);
		this.mapPoints[153] = new UnityEngine.Vector3(13.26f, (-5.63f), 0);
		this.mapPoints[154] = new UnityEngine.Vector3(12.78f, (-5.12f), 0);
		this.mapPoints[155] = new UnityEngine.Vector3(12.15f, (-5.53f), 0);
		this.mapPoints[156] = new UnityEngine.Vector3(11.57f, (-6.13f), 0);
		this.mapPoints[157] = new UnityEngine.Vector3(11.15f, (-6.74f), 0);
		this.mapPoints[158] = new UnityEngine.Vector3(10.85f, (-7.64f), 0);
		this.mapPoints[159] = new UnityEngine.Vector3(9.73f, (-7.72f), 0);
		this.mapPoints[160] = new UnityEngine.Vector3(8.84f, (-7.77f), 0);
		this.mapPoints[161] = new UnityEngine.Vector3(7.98f, (-7.73f), 0);
		this.mapPoints[162] = new UnityEngine.Vector3(7.31f, (-7.49f), 0);
		this.mapPoints[163] = new UnityEngine.Vector3(6.83f, (-7.28f), 0);
		this.mapPoints[164] = new UnityEngine.Vector3(6.78f, (-6.73f), 0);
		this.mapPoints[165] = new UnityEngine.Vector3(6.8f, (-6f), 0);
		this.mapPoints[166] = new UnityEngine.Vector3(6.92f, (-5.36f), 0);
		this.mapPoints[167] = new UnityEngine.Vector3(6.23f, (-5.22f), 0);
		this.mapPoints[168] = new UnityEngine.Vector3(5.57f, (-5.1f), 0);
		this.mapPoints[169] = new UnityEngine.Vector3(4.93f, (-5.06f), 0);
		this.mapPoints[170] = new UnityEngine.Vector3(4.26f, (-5.21f), 0);
		this.mapPoints[171] = new UnityEngine.Vector3(3.73f, (-5.42f), 0);
		this.mapPoints[172] = new UnityEngine.Vector3(3.54f, (-6.01f), 0);
		this.mapPoints[173] = new UnityEngine.Vector3(3.31f, (-6.75f), 0);
		this.mapPoints[174] = new UnityEngine.Vector3(3.17f, (-7.46f), 0);
		this.mapPoints[175] = new UnityEngine.Vector3(3.2f, (-8.12f), 0);
		this.mapPoints[176] = new UnityEngine.Vector3(3.82f, (-8f), 0);
		this.mapPoints[177] = new UnityEngine.Vector3(4.54f, (-7.96f), 0);
		this.mapPoints[178] = new UnityEngine.Vector3(5.23f, (-8.03f), 0);
		this.mapPoints[179] = new UnityEngine.Vector3(5.75f, (-8.15f), 0);
		this.mapPoints[180] = new UnityEngine.Vector3(5.66f, (-8.81f), 0);
		this.mapPoints[181] = new UnityEngine.Vector3(5.46f, (-9.61f), 0);
		this.mapPoints[182] = new UnityEngine.Vector3(5.38f, (-10.31f), 0);
		this.mapPoints[183] = new UnityEngine.Vector3(4.54f, (-10.41f), 0);
		this.mapPoints[184] = new UnityEngine.Vector3(3.67f, (-10.47f), 0);
		this.mapPoints[185] = new UnityEngine.Vector3(2.7f, (-10.65f), 0);
		this.mapPoints[186] = new UnityEngine.Vector3(1.82f, (-10.69f), 0);
		this.mapPoints[187] = new UnityEngine.Vector3(1.05f, (-10.53f), 0);
		this.mapPoints[188] = new UnityEngine.Vector3(0.3f, (-10.3f), 0);
		this.mapPoints[189] = new UnityEngine.Vector3((-0.41f), (-10.17f), 0);
		this.mapPoints[190] = new UnityEngine.Vector3((-0.91f), (-9.72f), 0);
		this.mapPoints[191] = new UnityEngine.Vector3((-1.35f), (-9.06f), 0);
		this.mapPoints[192] = new UnityEngine.Vector3((-1.74f), (-8.4f), 0);
		this.mapPoints[193] = new UnityEngine.Vector3((-1.96f), (-7.59f), 0);
		this.mapPoints[194] = new UnityEngine.Vector3((-1.97f), (-6.82f), 0);
		this.mapPoints[195] = new UnityEngine.Vector3((-2.71f), (-6.58f), 0);
		this.mapPoints[196] = new UnityEngine.Vector3((-3.62f), (-6.45f), 0);
		this.mapPoints[197] = new UnityEngine.Vector3((-4.52f), (-6.51f), 0);
		this.mapPoints[198] = new UnityEngine.Vector3((-5.17f), (-6.67f), 0);
		this.mapPoints[199] = new UnityEngine.Vector3((-5.35f), (-6.08f), 0);
		this.mapPoints[200] = new UnityEngine.Vector3((-5.54f), (-5.29f), 0);
		this.mapPoints[201] = new UnityEngine.Vector3((-6.26f), (-5.36f), 0);
		this.mapPoints[202] = new UnityEngine.Vector3((-6.88f), (-5.56f), 0);
		this.mapPoints[203] = new UnityEngine.Vector3((-7.48f), (-5.8f), 0);
		this.mapPoints[204] = new UnityEngine.Vector3((-7.94f), (-6.02f), 0);
		this.mapPoints[205] = new UnityEngine.Vector3((-7.92f), (-6.62f), 0);
		this.mapPoints[206] = new UnityEngine.Vector3((-7.84f), (-7.29f), 0);
		this.mapPoints[207] = new UnityEngine.Vector3((-7.74f), (-7.9f), 0);
		this.mapPoints[208] = new UnityEngine.Vector3((-7.6f), (-8.5f), 0);
		this.mapPoints[209] = new UnityEngine.Vector3((-7.47f), (-9.14f), 0);
		// Last point. Node 210's branch links only upward to 209, so this is the far end of the
		// chain.
		this.mapPoints[210] = new UnityEngine.Vector3((-7.21f), (-10.07f), 0);
		// Starts the walk at the first node. With updateIndex at 0, the next two armed Update
		// calls form one full refresh for index 0.
		this.mapPointsIndex = 0;
		this.updateIndex = 0;
		// Uses the same lookup rule as the hero: if no active "realm-progress" object exists, this
		// line throws and none of the unlock values below are read.
		this.realmProgressControls = ((realm_progress_scr)(UnityEngine.GameObject.Find("realm-progress").GetComponent(typeof(realm_progress_scr))));
		// PlayerPrefs.GetString returns an empty string when the key is absent.
		this.activeSlot = UnityEngine.PlayerPrefs.GetString("active slot");
		// RuntimeServices.op_Addition joins the slot string and the suffix, so a slot named S
		// reads key "S-realm-1-unlocked". GetInt returns 0 for an absent key, so a slot that never
		// stored the key stays locked. Only the exact value 1 unlocks; any other stored number,
		// such as 2, is treated as locked.
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-1-unlocked")) == 1) {
			this.realm1Unlocked = true;
			this.realmProgressControls.realm1Complete = true;
		}
		// Each realm is tested on its own, and unlocks need not be contiguous. Realm 2 can load
		// unlocked while realm 1 does not; Update then opens the link from 11 to 12 but keeps 2 →
		// 3 shut.
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-2-unlocked")) == 1) {
			this.realm2Unlocked = true;
			this.realmProgressControls.realm2Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-3-unlocked")) == 1) {
			this.realm3Unlocked = true;
			this.realmProgressControls.realm3Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-4-unlocked")) == 1) {
			this.realm4Unlocked = true;
			this.realmProgressControls.realm4Complete = true;
		}
		// Realm 5 uses the same key pattern; its flag later opens the down step from node 40 to
		// 41.
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-5-unlocked")) == 1) {
			this.realm5Unlocked = true;
			this.realmProgressControls.realm5Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-6-unlocked")) == 1) {
			this.realm6Unlocked = true;
			this.realmProgressControls.realm6Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-7-unlocked")) == 1) {
			this.realm7Unlocked = true;
			this.realmProgressControls.realm7Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-8-unlocked")) == 1) {
			this.realm8Unlocked = true;
			this.realmProgressControls.realm8Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-9-unlocked")) == 1) {
			this.realm9Unlocked = true;
			this.realmProgressControls.realm9Complete = true;
		}
		// Realm 10's flag later opens the down step from node 74, the point where the chain leaves
		// its highest rightward run.
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-10-unlocked")) == 1) {
			this.realm10Unlocked = true;
			this.realmProgressControls.realm10Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-11-unlocked")) == 1) {
			this.realm11Unlocked = true;
			this.realmProgressControls.realm11Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-12-unlocked")) == 1) {
			this.realm12Unlocked = true;
			this.realmProgressControls.realm12Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-13-unlocked")) == 1) {
			this.realm13Unlocked = true;
			this.realmProgressControls.realm13Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-14-unlocked")) == 1) {
			this.realm14Unlocked = true;
			this.realmProgressControls.realm14Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-15-unlocked")) == 1) {
			this.realm15Unlocked = true;
			this.realmProgressControls.realm15Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-16-unlocked")) == 1) {
			this.realm16Unlocked = true;
			this.realmProgressControls.realm16Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-17-unlocked")) == 1) {
			this.realm17Unlocked = true;
			this.realmProgressControls.realm17Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-18-unlocked")) == 1) {
			this.realm18Unlocked = true;
			this.realmProgressControls.realm18Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-19-unlocked")) == 1) {
			this.realm19Unlocked = true;
			this.realmProgressControls.realm19Complete = true;
		}
		// Realm 20's flag later opens the left step from node 154 to 155.
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-20-unlocked")) == 1) {
			this.realm20Unlocked = true;
			this.realmProgressControls.realm20Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-21-unlocked")) == 1) {
			this.realm21Unlocked = true;
			this.realmProgressControls.realm21Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-22-unlocked")) == 1) {
			this.realm22Unlocked = true;
			this.realmProgressControls.realm22Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-23-unlocked")) == 1) {
			this.realm23Unlocked = true;
			this.realmProgressControls.realm23Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-24-unlocked")) == 1) {
			this.realm24Unlocked = true;
			this.realmProgressControls.realm24Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-25-unlocked")) == 1) {
			this.realm25Unlocked = true;
			this.realmProgressControls.realm25Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-26-unlocked")) == 1) {
			this.realm26Unlocked = true;
			this.realmProgressControls.realm26Complete = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-27-unlocked")) == 1) {
			this.realm27Unlocked = true;
			this.realmProgressControls.realm27Complete = true;
		}
		// The last of the 28 reads. It is mirrored into realm_progress_scr the same way as the
		// others.
		if (UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(this.activeSlot, "-realm-28-unlocked")) == 1) {
			this.realm28Unlocked = true;
			this.realmProgressControls.realm28Complete = true;
		}
		// Set after every realmNComplete copy, so whenever realm_progress_scr acts on this
		// request, all completion values from the slot are already in place.
		this.realmProgressControls.updateRealmProgress = true;
	}
	
	/// <summary>
	/// Each armed call handles one node. The branch for the current index may move the index once,
	/// then writes the four flags and up to two neighbour points. After the branch, all requests
	/// are cleared and the call counter advances. Trace at index 7 with movedRight set: call 1
	/// moves to 8 but writes node 7's data (right and left open, rightward = mapPoints[8]). Call 2
	/// runs branch 8 (up and left open, upward = mapPoints[9], leftward = mapPoints[7]) and ends
	/// the refresh.
	/// </summary>
	public virtual void Update() {
		// realmEntered blocks the refresh entirely, and a false updateMapPoint means no refresh is
		// pending. In both cases the moved flags keep their values until a later armed call.
		if (this.updateMapPoint && !this.realmEntered) {
			// Node 0 is the start of the chain: only right is open and only movedRight is
			// consumed. A movedLeft, movedUp or movedDown here is wiped at the end of the call, so
			// the index stays 0.
			if (this.mapPointsIndex == 0) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedRight) {
					this.mapPointsIndex = 1;
					this.movedRight = false;
				}
				// Written even on the call that just moved to 1, so after call 1 this still holds
				// mapPoints[1]. Call 2 runs branch 1 and replaces it with mapPoints[2].
				this.rightwardMapPoint = this.mapPoints[1];
			}
			else if (this.mapPointsIndex == 1) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 2;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 0;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[2];
				this.leftwardMapPoint = this.mapPoints[0];
			}
			else if (this.mapPointsIndex == 2) {
				this.upAvailable = false;
				this.downAvailable = false;
				if (this.realm1Unlocked) this.rightAvailable = true; else this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 3;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 1;
					this.movedLeft = false;
				}
				// Both neighbour points are written even while the lock is shut, so
				// rightwardMapPoint holds mapPoints[3] whatever rightAvailable says.
				this.rightwardMapPoint = this.mapPoints[3];
				this.leftwardMapPoint = this.mapPoints[1];
			}
			else if (this.mapPointsIndex == 3) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 4;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 2;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[4];
				this.leftwardMapPoint = this.mapPoints[2];
			}
			else if (this.mapPointsIndex == 4) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 5;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 3;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[5];
				this.leftwardMapPoint = this.mapPoints[3];
			}
			else if (this.mapPointsIndex == 5) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 6;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 4;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[6];
				this.leftwardMapPoint = this.mapPoints[4];
			}
			else if (this.mapPointsIndex == 6) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 7;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 5;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[7];
				this.leftwardMapPoint = this.mapPoints[5];
			}
			else if (this.mapPointsIndex == 7) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 8;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 6;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[8];
				this.leftwardMapPoint = this.mapPoints[6];
			}
			else if (this.mapPointsIndex == 8) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedUp) {
					this.mapPointsIndex = 9;
					this.movedUp = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 7;
					this.movedLeft = false;
				}
				this.upwardMapPoint = this.mapPoints[9];
				this.leftwardMapPoint = this.mapPoints[7];
			}
			else if (this.mapPointsIndex == 9) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 10;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 8;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[10];
				this.downwardMapPoint = this.mapPoints[8];
			}
			else if (this.mapPointsIndex == 10) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 11;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 9;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[11];
				this.downwardMapPoint = this.mapPoints[9];
			}
			else if (this.mapPointsIndex == 11) {
				if (this.realm2Unlocked) this.upAvailable = true; else this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 12;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 10;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[12];
				this.downwardMapPoint = this.mapPoints[10];
			}
			else if (this.mapPointsIndex == 12) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 13;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 11;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[13];
				this.downwardMapPoint = this.mapPoints[11];
			}
			else if (this.mapPointsIndex == 13) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 14;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 12;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[14];
				this.downwardMapPoint = this.mapPoints[12];
			}
			else if (this.mapPointsIndex == 14) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 15;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 13;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[15];
				this.downwardMapPoint = this.mapPoints[13];
			}
			else if (this.mapPointsIndex == 15) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedRight) {
					this.mapPointsIndex = 16;
					this.movedRight = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 14;
					this.movedDown = false;
				}
				this.rightwardMapPoint = this.mapPoints[16];
				this.downwardMapPoint = this.mapPoints[14];
			}
			else if (this.mapPointsIndex == 16) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 17;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 15;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[17];
				this.leftwardMapPoint = this.mapPoints[15];
			}
			else if (this.mapPointsIndex == 17) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 18;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 16;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[18];
				this.leftwardMapPoint = this.mapPoints[16];
			}
			else if (this.mapPointsIndex == 18) {
				this.upAvailable = false;
				if (this.realm3Unlocked) this.downAvailable = true; else this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedDown) {
					this.mapPointsIndex = 19;
					this.movedDown = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 17;
					this.movedLeft = false;
				}
				this.downwardMapPoint = this.mapPoints[19];
				this.leftwardMapPoint = this.mapPoints[17];
			}
			else if (this.mapPointsIndex == 19) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 20;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 18;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[20];
				this.upwardMapPoint = this.mapPoints[18];
			}
			else if (this.mapPointsIndex == 20) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 21;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 19;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[21];
				this.upwardMapPoint = this.mapPoints[19];
			}
			else if (this.mapPointsIndex == 21) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 22;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 20;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[22];
				this.upwardMapPoint = this.mapPoints[20];
			}
			else if (this.mapPointsIndex == 22) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 23;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 21;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[23];
				this.upwardMapPoint = this.mapPoints[21];
			}
			else if (this.mapPointsIndex == 23) {
				this.upAvailable = true;
				this.downAvailable = false;
				if (this.realm4Unlocked) this.rightAvailable = true; else this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedRight) {
					this.mapPointsIndex = 24;
					this.movedRight = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 22;
					this.movedUp = false;
				}
				this.rightwardMapPoint = this.mapPoints[24];
				this.upwardMapPoint = this.mapPoints[22];
			}
			else if (this.mapPointsIndex == 24) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 25;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 23;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[25];
				this.leftwardMapPoint = this.mapPoints[23];
			}
			else if (this.mapPointsIndex == 25) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 26;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 24;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[26];
				this.leftwardMapPoint = this.mapPoints[24];
			}
			else if (this.mapPointsIndex == 26) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 27;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 25;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[27];
				this.leftwardMapPoint = this.mapPoints[25];
			}
			else if (this.mapPointsIndex == 27) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 28;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 26;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[28];
				this.leftwardMapPoint = this.mapPoints[26];
			}
			else if (this.mapPointsIndex == 28) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 29;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 27;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[29];
				this.leftwardMapPoint = this.mapPoints[27];
			}
			else if (this.mapPointsIndex == 29) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedUp) {
					this.mapPointsIndex = 30;
					this.movedUp = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 28;
					this.movedLeft = false;
				}
				this.upwardMapPoint = this.mapPoints[30];
				this.leftwardMapPoint = this.mapPoints[28];
			}
			else if (this.mapPointsIndex == 30) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 31;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 29;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[31];
				this.downwardMapPoint = this.mapPoints[29];
			}
			else if (this.mapPointsIndex == 31) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 32;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 30;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[32];
				this.downwardMapPoint = this.mapPoints[30];
			}
			else if (this.mapPointsIndex == 32) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 33;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 31;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[33];
				this.downwardMapPoint = this.mapPoints[31];
			}
			else if (this.mapPointsIndex == 33) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 34;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 32;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[34];
				this.downwardMapPoint = this.mapPoints[32];
			}
			else if (this.mapPointsIndex == 34) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedRight) {
					this.mapPointsIndex = 35;
					this.movedRight = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 33;
					this.movedDown = false;
				}
				this.rightwardMapPoint = this.mapPoints[35];
				this.downwardMapPoint = this.mapPoints[33];
			}
			else if (this.mapPointsIndex == 35) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 36;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 34;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[36];
				this.leftwardMapPoint = this.mapPoints[34];
			}
			else if (this.mapPointsIndex == 36) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 37;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 35;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[37];
				this.leftwardMapPoint = this.mapPoints[35];
			}
			else if (this.mapPointsIndex == 37) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 38;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 36;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[38];
				this.leftwardMapPoint = this.mapPoints[36];
			}
			else if (this.mapPointsIndex == 38) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 39;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 37;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[39];
				this.leftwardMapPoint = this.mapPoints[37];
			}
			else if (this.mapPointsIndex == 39) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 40;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 38;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[40];
				this.leftwardMapPoint = this.mapPoints[38];
			}
			else if (this.mapPointsIndex == 40) {
				this.upAvailable = false;
				if (this.realm5Unlocked) this.downAvailable = true; else this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedDown) {
					this.mapPointsIndex = 41;
					this.movedDown = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 39;
					this.movedLeft = false;
				}
				this.downwardMapPoint = this.mapPoints[41];
				this.leftwardMapPoint = this.mapPoints[39];
			}
			else if (this.mapPointsIndex == 41) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 42;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 40;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[42];
				this.upwardMapPoint = this.mapPoints[40];
			}
			else if (this.mapPointsIndex == 42) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 43;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 41;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[43];
				this.upwardMapPoint = this.mapPoints[41];
			}
			else if (this.mapPointsIndex == 43) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 44;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 42;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[44];
				this.upwardMapPoint = this.mapPoints[42];
			}
			else if (this.mapPointsIndex == 44) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 45;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 43;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[45];
				this.upwardMapPoint = this.mapPoints[43];
			}
			else if (this.mapPointsIndex == 45) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 46;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 44;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[46];
				this.upwardMapPoint = this.mapPoints[44];
			}
			else if (this.mapPointsIndex == 46) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 47;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 45;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[47];
				this.upwardMapPoint = this.mapPoints[45];
			}
			else if (this.mapPointsIndex == 47) {
				this.upAvailable = true;
				this.downAvailable = false;
				if (this.realm6Unlocked) this.rightAvailable = true; else this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedRight) {
					this.mapPointsIndex = 48;
					this.movedRight = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 46;
					this.movedUp = false;
				}
				this.rightwardMapPoint = this.mapPoints[48];
				this.upwardMapPoint = this.mapPoints[46];
			}
			else if (this.mapPointsIndex == 48) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 49;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 47;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[49];
				this.leftwardMapPoint = this.mapPoints[47];
			}
			else if (this.mapPointsIndex == 49) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 50;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 48;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[50];
				this.leftwardMapPoint = this.mapPoints[48];
			}
			else if (this.mapPointsIndex == 50) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 51;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 49;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[51];
				this.leftwardMapPoint = this.mapPoints[49];
			}
			else if (this.mapPointsIndex == 51) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 52;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 50;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[52];
				this.leftwardMapPoint = this.mapPoints[50];
			}
			else if (this.mapPointsIndex == 52) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedUp) {
					this.mapPointsIndex = 53;
					this.movedUp = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 51;
					this.movedLeft = false;
				}
				this.upwardMapPoint = this.mapPoints[53];
				this.leftwardMapPoint = this.mapPoints[51];
			}
			else if (this.mapPointsIndex == 53) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 54;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 52;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[54];
				this.downwardMapPoint = this.mapPoints[52];
			}
			else if (this.mapPointsIndex == 54) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 55;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 53;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[55];
				this.downwardMapPoint = this.mapPoints[53];
			}
			else if (this.mapPointsIndex == 55) {
				this.upAvailable = false;
				this.downAvailable = true;
				if (this.realm7Unlocked) this.rightAvailable = true; else this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedRight) {
					this.mapPointsIndex = 56;
					this.movedRight = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 54;
					this.movedDown = false;
				}
				this.rightwardMapPoint = this.mapPoints[56];
				this.downwardMapPoint = this.mapPoints[54];
			}
			else if (this.mapPointsIndex == 56) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 57;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 55;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[57];
				this.leftwardMapPoint = this.mapPoints[55];
			}
			else if (this.mapPointsIndex == 57) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 58;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 56;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[58];
				this.leftwardMapPoint = this.mapPoints[56];
			}
			else if (this.mapPointsIndex == 58) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 59;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 57;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[59];
				this.leftwardMapPoint = this.mapPoints[57];
			}
			else if (this.mapPointsIndex == 59) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 60;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 58;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[60];
				this.leftwardMapPoint = this.mapPoints[58];
			}
			else if (this.mapPointsIndex == 60) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedUp) {
					this.mapPointsIndex = 61;
					this.movedUp = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 59;
					this.movedLeft = false;
				}
				this.upwardMapPoint = this.mapPoints[61];
				this.leftwardMapPoint = this.mapPoints[59];
			}
			else if (this.mapPointsIndex == 61) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 62;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 60;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[62];
				this.downwardMapPoint = this.mapPoints[60];
			}
			else if (this.mapPointsIndex == 62) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 63;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 61;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[63];
				this.downwardMapPoint = this.mapPoints[61];
			}
			else if (this.mapPointsIndex == 63) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 64;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 62;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[64];
				this.downwardMapPoint = this.mapPoints[62];
			}
			else if (this.mapPointsIndex == 64) {
				this.upAvailable = false;
				this.downAvailable = true;
				if (this.realm8Unlocked) this.rightAvailable = true; else this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedRight) {
					this.mapPointsIndex = 65;
					this.movedRight = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 63;
					this.movedDown = false;
				}
				this.rightwardMapPoint = this.mapPoints[65];
				this.downwardMapPoint = this.mapPoints[63];
			}
			else if (this.mapPointsIndex == 65) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 66;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 64;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[66];
				this.leftwardMapPoint = this.mapPoints[64];
			}
			else if (this.mapPointsIndex == 66) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 67;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 65;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[67];
				this.leftwardMapPoint = this.mapPoints[65];
			}
			else if (this.mapPointsIndex == 67) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 68;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 66;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[68];
				this.leftwardMapPoint = this.mapPoints[66];
			}
			else if (this.mapPointsIndex == 68) {
				this.upAvailable = false;
				this.downAvailable = false;
				if (this.realm9Unlocked) this.rightAvailable = true; else this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 69;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 67;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[69];
				this.leftwardMapPoint = this.mapPoints[67];
			}
			else if (this.mapPointsIndex == 69) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 70;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 68;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[70];
				this.leftwardMapPoint = this.mapPoints[68];
			}
			else if (this.mapPointsIndex == 70) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 71;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 69;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[71];
				this.leftwardMapPoint = this.mapPoints[69];
			}
			else if (this.mapPointsIndex == 71) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 72;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 70;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[72];
				this.leftwardMapPoint = this.mapPoints[70];
			}
			else if (this.mapPointsIndex == 72) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 73;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 71;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[73];
				this.leftwardMapPoint = this.mapPoints[71];
			}
			else if (this.mapPointsIndex == 73) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 74;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 72;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[74];
				this.leftwardMapPoint = this.mapPoints[72];
			}
			else if (this.mapPointsIndex == 74) {
				this.upAvailable = false;
				if (this.realm10Unlocked) this.downAvailable = true; else this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedDown) {
					this.mapPointsIndex = 75;
					this.movedDown = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 73;
					this.movedLeft = false;
				}
				this.downwardMapPoint = this.mapPoints[75];
				this.leftwardMapPoint = this.mapPoints[73];
			}
			else if (this.mapPointsIndex == 75) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 76;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 74;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[76];
				this.upwardMapPoint = this.mapPoints[74];
			}
			else if (this.mapPointsIndex == 76) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 77;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 75;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[77];
				this.upwardMapPoint = this.mapPoints[75];
			}
			else if (this.mapPointsIndex == 77) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 78;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 76;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[78];
				this.upwardMapPoint = this.mapPoints[76];
			}
			else if (this.mapPointsIndex == 78) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 79;
					this.movedLeft = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 77;
					this.movedUp = false;
				}
				this.leftwardMapPoint = this.mapPoints[79];
				this.upwardMapPoint = this.mapPoints[77];
			}
			else if (this.mapPointsIndex == 79) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 80;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 78;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[80];
				this.rightwardMapPoint = this.mapPoints[78];
			}
			else if (this.mapPointsIndex == 80) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 81;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 79;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[81];
				this.rightwardMapPoint = this.mapPoints[79];
			}
			else if (this.mapPointsIndex == 81) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 82;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 80;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[82];
				this.rightwardMapPoint = this.mapPoints[80];
			}
			else if (this.mapPointsIndex == 82) {
				this.upAvailable = false;
				if (this.realm11Unlocked) this.downAvailable = true; else this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 83;
					this.movedDown = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 81;
					this.movedRight = false;
				}
				this.downwardMapPoint = this.mapPoints[83];
				this.rightwardMapPoint = this.mapPoints[81];
			}
			else if (this.mapPointsIndex == 83) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 84;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 82;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[84];
				this.upwardMapPoint = this.mapPoints[82];
			}
			else if (this.mapPointsIndex == 84) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 85;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 83;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[85];
				this.upwardMapPoint = this.mapPoints[83];
			}
			else if (this.mapPointsIndex == 85) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedRight) {
					this.mapPointsIndex = 86;
					this.movedRight = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 84;
					this.movedUp = false;
				}
				this.rightwardMapPoint = this.mapPoints[86];
				this.upwardMapPoint = this.mapPoints[84];
			}
			else if (this.mapPointsIndex == 86) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 87;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 85;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[87];
				this.leftwardMapPoint = this.mapPoints[85];
			}
			else if (this.mapPointsIndex == 87) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 88;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 86;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[88];
				this.leftwardMapPoint = this.mapPoints[86];
			}
			else if (this.mapPointsIndex == 88) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 89;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 87;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[89];
				this.leftwardMapPoint = this.mapPoints[87];
			}
			else if (this.mapPointsIndex == 89) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 90;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 88;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[90];
				this.leftwardMapPoint = this.mapPoints[88];
			}
			else if (this.mapPointsIndex == 90) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 91;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 89;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[91];
				this.leftwardMapPoint = this.mapPoints[89];
			}
			else if (this.mapPointsIndex == 91) {
				if (this.realm12Unlocked) this.upAvailable = true; else this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedUp) {
					this.mapPointsIndex = 92;
					this.movedUp = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 90;
					this.movedLeft = false;
				}
				this.upwardMapPoint = this.mapPoints[92];
				this.leftwardMapPoint = this.mapPoints[90];
			}
			else if (this.mapPointsIndex == 92) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 93;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 91;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[93];
				this.downwardMapPoint = this.mapPoints[91];
			}
			else if (this.mapPointsIndex == 93) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 94;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 92;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[94];
				this.downwardMapPoint = this.mapPoints[92];
			}
			else if (this.mapPointsIndex == 94) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 95;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 93;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[95];
				this.downwardMapPoint = this.mapPoints[93];
			}
			else if (this.mapPointsIndex == 95) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 96;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 94;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[96];
				this.downwardMapPoint = this.mapPoints[94];
			}
			else if (this.mapPointsIndex == 96) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 97;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 95;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[97];
				this.downwardMapPoint = this.mapPoints[95];
			}
			else if (this.mapPointsIndex == 97) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 98;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 96;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[98];
				this.downwardMapPoint = this.mapPoints[96];
			}
			else if (this.mapPointsIndex == 98) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedRight) {
					this.mapPointsIndex = 99;
					this.movedRight = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 97;
					this.movedDown = false;
				}
				this.rightwardMapPoint = this.mapPoints[99];
				this.downwardMapPoint = this.mapPoints[97];
			}
			else if (this.mapPointsIndex == 99) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 100;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 98;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[100];
				this.leftwardMapPoint = this.mapPoints[98];
			}
			else if (this.mapPointsIndex == 100) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 101;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 99;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[101];
				this.leftwardMapPoint = this.mapPoints[99];
			}
			else if (this.mapPointsIndex == 101) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 102;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 100;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[102];
				this.leftwardMapPoint = this.mapPoints[100];
			}
			else if (this.mapPointsIndex == 102) {
				this.upAvailable = false;
				this.downAvailable = false;
				if (this.realm13Unlocked) this.rightAvailable = true; else this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 103;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 101;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[103];
				this.leftwardMapPoint = this.mapPoints[101];
			}
			else if (this.mapPointsIndex == 103) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 104;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 102;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[104];
				this.leftwardMapPoint = this.mapPoints[102];
			}
			else if (this.mapPointsIndex == 104) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 105;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 103;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[105];
				this.leftwardMapPoint = this.mapPoints[103];
			}
			else if (this.mapPointsIndex == 105) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedDown) {
					this.mapPointsIndex = 106;
					this.movedDown = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 104;
					this.movedLeft = false;
				}
				this.downwardMapPoint = this.mapPoints[106];
				this.leftwardMapPoint = this.mapPoints[104];
			}
			else if (this.mapPointsIndex == 106) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 107;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 105;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[107];
				this.upwardMapPoint = this.mapPoints[105];
			}
			else if (this.mapPointsIndex == 107) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 108;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 106;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[108];
				this.upwardMapPoint = this.mapPoints[106];
			}
			else if (this.mapPointsIndex == 108) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 109;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 107;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[109];
				this.upwardMapPoint = this.mapPoints[107];
			}
			else if (this.mapPointsIndex == 109) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 110;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 108;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[110];
				this.upwardMapPoint = this.mapPoints[108];
			}
			else if (this.mapPointsIndex == 110) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 111;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 109;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[111];
				this.upwardMapPoint = this.mapPoints[109];
			}
			else if (this.mapPointsIndex == 111) {
				this.upAvailable = true;
				if (this.realm14Unlocked) this.downAvailable = true; else this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 112;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 110;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[112];
				this.upwardMapPoint = this.mapPoints[110];
			}
			else if (this.mapPointsIndex == 112) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 113;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 111;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[113];
				this.upwardMapPoint = this.mapPoints[111];
			}
			else if (this.mapPointsIndex == 113) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 114;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 112;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[114];
				this.upwardMapPoint = this.mapPoints[112];
			}
			else if (this.mapPointsIndex == 114) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 115;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 113;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[115];
				this.upwardMapPoint = this.mapPoints[113];
			}
			else if (this.mapPointsIndex == 115) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 116;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 114;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[116];
				this.upwardMapPoint = this.mapPoints[114];
			}
			else if (this.mapPointsIndex == 116) {
				this.upAvailable = true;
				if (this.realm15Unlocked) this.downAvailable = true; else this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 117;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 115;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[117];
				this.upwardMapPoint = this.mapPoints[115];
			}
			else if (this.mapPointsIndex == 117) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 118;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 116;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[118];
				this.upwardMapPoint = this.mapPoints[116];
			}
			else if (this.mapPointsIndex == 118) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 119;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 117;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[119];
				this.upwardMapPoint = this.mapPoints[117];
			}
			else if (this.mapPointsIndex == 119) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 120;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 118;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[120];
				this.upwardMapPoint = this.mapPoints[118];
			}
			else if (this.mapPointsIndex == 120) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = false;
				if (this.realm16Unlocked) this.leftAvailable = true; else this.leftAvailable = false;
				if (this.movedLeft) {
					this.mapPointsIndex = 121;
					this.movedLeft = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 119;
					this.movedUp = false;
				}
				this.leftwardMapPoint = this.mapPoints[121];
				this.upwardMapPoint = this.mapPoints[119];
			}
			else if (this.mapPointsIndex == 121) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 122;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 120;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[122];
				this.rightwardMapPoint = this.mapPoints[120];
			}
			else if (this.mapPointsIndex == 122) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 123;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 121;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[123];
				this.rightwardMapPoint = this.mapPoints[121];
			}
			else if (this.mapPointsIndex == 123) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 124;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 122;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[124];
				this.rightwardMapPoint = this.mapPoints[122];
			}
			else if (this.mapPointsIndex == 124) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 125;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 123;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[125];
				this.rightwardMapPoint = this.mapPoints[123];
			}
			else if (this.mapPointsIndex == 125) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 126;
					this.movedUp = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 124;
					this.movedRight = false;
				}
				this.upwardMapPoint = this.mapPoints[126];
				this.rightwardMapPoint = this.mapPoints[124];
			}
			else if (this.mapPointsIndex == 126) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 127;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 125;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[127];
				this.downwardMapPoint = this.mapPoints[125];
			}
			else if (this.mapPointsIndex == 127) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 128;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 126;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[128];
				this.downwardMapPoint = this.mapPoints[126];
			}
			else if (this.mapPointsIndex == 128) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 129;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 127;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[129];
				this.downwardMapPoint = this.mapPoints[127];
			}
			else if (this.mapPointsIndex == 129) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 130;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 128;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[130];
				this.downwardMapPoint = this.mapPoints[128];
			}
			else if (this.mapPointsIndex == 130) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 131;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 129;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[131];
				this.downwardMapPoint = this.mapPoints[129];
			}
			else if (this.mapPointsIndex == 131) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 132;
					this.movedLeft = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 130;
					this.movedDown = false;
				}
				this.leftwardMapPoint = this.mapPoints[132];
				this.downwardMapPoint = this.mapPoints[130];
			}
			else if (this.mapPointsIndex == 132) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 133;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 131;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[133];
				this.rightwardMapPoint = this.mapPoints[131];
			}
			else if (this.mapPointsIndex == 133) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 134;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 132;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[134];
				this.rightwardMapPoint = this.mapPoints[132];
			}
			else if (this.mapPointsIndex == 134) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				if (this.realm17Unlocked) this.leftAvailable = true; else this.leftAvailable = false;
				if (this.movedLeft) {
					this.mapPointsIndex = 135;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 133;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[135];
				this.rightwardMapPoint = this.mapPoints[133];
			}
			else if (this.mapPointsIndex == 135) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 136;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 134;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[136];
				this.rightwardMapPoint = this.mapPoints[134];
			}
			else if (this.mapPointsIndex == 136) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 137;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 135;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[137];
				this.rightwardMapPoint = this.mapPoints[135];
			}
			else if (this.mapPointsIndex == 137) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 138;
					this.movedDown = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 136;
					this.movedRight = false;
				}
				this.downwardMapPoint = this.mapPoints[138];
				this.rightwardMapPoint = this.mapPoints[136];
			}
			else if (this.mapPointsIndex == 138) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 139;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 137;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[139];
				this.upwardMapPoint = this.mapPoints[137];
			}
			else if (this.mapPointsIndex == 139) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 140;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 138;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[140];
				this.upwardMapPoint = this.mapPoints[138];
			}
			else if (this.mapPointsIndex == 140) {
				this.upAvailable = true;
				if (this.realm18Unlocked) this.downAvailable = true; else this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 141;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 139;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[141];
				this.upwardMapPoint = this.mapPoints[139];
			}
			else if (this.mapPointsIndex == 141) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 142;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 140;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[142];
				this.upwardMapPoint = this.mapPoints[140];
			}
			else if (this.mapPointsIndex == 142) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 143;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 141;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[143];
				this.upwardMapPoint = this.mapPoints[141];
			}
			else if (this.mapPointsIndex == 143) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 144;
					this.movedLeft = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 142;
					this.movedUp = false;
				}
				this.leftwardMapPoint = this.mapPoints[144];
				this.upwardMapPoint = this.mapPoints[142];
			}
			else if (this.mapPointsIndex == 144) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 145;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 143;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[145];
				this.rightwardMapPoint = this.mapPoints[143];
			}
			else if (this.mapPointsIndex == 145) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 146;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 144;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[146];
				this.rightwardMapPoint = this.mapPoints[144];
			}
			else if (this.mapPointsIndex == 146) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 147;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 145;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[147];
				this.rightwardMapPoint = this.mapPoints[145];
			}
			else if (this.mapPointsIndex == 147) {
				if (this.realm19Unlocked) this.upAvailable = true; else this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 148;
					this.movedUp = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 146;
					this.movedRight = false;
				}
				this.upwardMapPoint = this.mapPoints[148];
				this.rightwardMapPoint = this.mapPoints[146];
			}
			else if (this.mapPointsIndex == 148) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 149;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 147;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[149];
				this.downwardMapPoint = this.mapPoints[147];
			}
			else if (this.mapPointsIndex == 149) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 150;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 148;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[150];
				this.downwardMapPoint = this.mapPoints[148];
			}
			else if (this.mapPointsIndex == 150) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 151;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 149;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[151];
				this.downwardMapPoint = this.mapPoints[149];
			}
			else if (this.mapPointsIndex == 151) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 152;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 150;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[152];
				this.downwardMapPoint = this.mapPoints[150];
			}
			else if (this.mapPointsIndex == 152) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 153;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 151;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[153];
				this.downwardMapPoint = this.mapPoints[151];
			}
			else if (this.mapPointsIndex == 153) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 154;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 152;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[154];
				this.downwardMapPoint = this.mapPoints[152];
			}
			else if (this.mapPointsIndex == 154) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = false;
				if (this.realm20Unlocked) this.leftAvailable = true; else this.leftAvailable = false;
				if (this.movedLeft) {
					this.mapPointsIndex = 155;
					this.movedLeft = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 153;
					this.movedDown = false;
				}
				this.leftwardMapPoint = this.mapPoints[155];
				this.downwardMapPoint = this.mapPoints[153];
			}
			else if (this.mapPointsIndex == 155) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 156;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 154;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[156];
				this.rightwardMapPoint = this.mapPoints[154];
			}
			else if (this.mapPointsIndex == 156) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 157;
					this.movedDown = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 155;
					this.movedRight = false;
				}
				this.downwardMapPoint = this.mapPoints[157];
				this.rightwardMapPoint = this.mapPoints[155];
			}
			else if (this.mapPointsIndex == 157) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 158;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 156;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[158];
				this.upwardMapPoint = this.mapPoints[156];
			}
			else if (this.mapPointsIndex == 158) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = false;
				if (this.realm21Unlocked) this.leftAvailable = true; else this.leftAvailable = false;
				if (this.movedLeft) {
					this.mapPointsIndex = 159;
					this.movedLeft = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 157;
					this.movedUp = false;
				}
				this.leftwardMapPoint = this.mapPoints[159];
				this.upwardMapPoint = this.mapPoints[157];
			}
			else if (this.mapPointsIndex == 159) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 160;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 158;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[160];
				this.rightwardMapPoint = this.mapPoints[158];
			}
			else if (this.mapPointsIndex == 160) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 161;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 159;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[161];
				this.rightwardMapPoint = this.mapPoints[159];
			}
			else if (this.mapPointsIndex == 161) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 162;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 160;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[162];
				this.rightwardMapPoint = this.mapPoints[160];
			}
			else if (this.mapPointsIndex == 162) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 163;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 161;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[163];
				this.rightwardMapPoint = this.mapPoints[161];
			}
			else if (this.mapPointsIndex == 163) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 164;
					this.movedUp = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 162;
					this.movedRight = false;
				}
				this.upwardMapPoint = this.mapPoints[164];
				this.rightwardMapPoint = this.mapPoints[162];
			}
			else if (this.mapPointsIndex == 164) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 165;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 163;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[165];
				this.downwardMapPoint = this.mapPoints[163];
			}
			else if (this.mapPointsIndex == 165) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 166;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 164;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[166];
				this.downwardMapPoint = this.mapPoints[164];
			}
			else if (this.mapPointsIndex == 166) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = false;
				if (this.realm22Unlocked) this.leftAvailable = true; else this.leftAvailable = false;
				if (this.movedLeft) {
					this.mapPointsIndex = 167;
					this.movedLeft = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 165;
					this.movedDown = false;
				}
				this.leftwardMapPoint = this.mapPoints[167];
				this.downwardMapPoint = this.mapPoints[165];
			}
			else if (this.mapPointsIndex == 167) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 168;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 166;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[168];
				this.rightwardMapPoint = this.mapPoints[166];
			}
			else if (this.mapPointsIndex == 168) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 169;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 167;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[169];
				this.rightwardMapPoint = this.mapPoints[167];
			}
			else if (this.mapPointsIndex == 169) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 170;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 168;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[170];
				this.rightwardMapPoint = this.mapPoints[168];
			}
			else if (this.mapPointsIndex == 170) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 171;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 169;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[171];
				this.rightwardMapPoint = this.mapPoints[169];
			}
			else if (this.mapPointsIndex == 171) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 172;
					this.movedDown = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 170;
					this.movedRight = false;
				}
				this.downwardMapPoint = this.mapPoints[172];
				this.rightwardMapPoint = this.mapPoints[170];
			}
			else if (this.mapPointsIndex == 172) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 173;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 171;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[173];
				this.upwardMapPoint = this.mapPoints[171];
			}
			else if (this.mapPointsIndex == 173) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 174;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 172;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[174];
				this.upwardMapPoint = this.mapPoints[172];
			}
			else if (this.mapPointsIndex == 174) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 175;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 173;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[175];
				this.upwardMapPoint = this.mapPoints[173];
			}
			else if (this.mapPointsIndex == 175) {
				this.upAvailable = true;
				this.downAvailable = false;
				if (this.realm23Unlocked) this.rightAvailable = true; else this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedRight) {
					this.mapPointsIndex = 176;
					this.movedRight = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 174;
					this.movedUp = false;
				}
				this.rightwardMapPoint = this.mapPoints[176];
				this.upwardMapPoint = this.mapPoints[174];
			}
			else if (this.mapPointsIndex == 176) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 177;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 175;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[177];
				this.leftwardMapPoint = this.mapPoints[175];
			}
			else if (this.mapPointsIndex == 177) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 178;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 176;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[178];
				this.leftwardMapPoint = this.mapPoints[176];
			}
			else if (this.mapPointsIndex == 178) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedRight) {
					this.mapPointsIndex = 179;
					this.movedRight = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 177;
					this.movedLeft = false;
				}
				this.rightwardMapPoint = this.mapPoints[179];
				this.leftwardMapPoint = this.mapPoints[177];
			}
			else if (this.mapPointsIndex == 179) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = true;
				if (this.movedDown) {
					this.mapPointsIndex = 180;
					this.movedDown = false;
				}
				else if (this.movedLeft) {
					this.mapPointsIndex = 178;
					this.movedLeft = false;
				}
				this.downwardMapPoint = this.mapPoints[180];
				this.leftwardMapPoint = this.mapPoints[178];
			}
			else if (this.mapPointsIndex == 180) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 181;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 179;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[181];
				this.upwardMapPoint = this.mapPoints[179];
			}
			else if (this.mapPointsIndex == 181) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 182;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 180;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[182];
				this.upwardMapPoint = this.mapPoints[180];
			}
			else if (this.mapPointsIndex == 182) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = false;
				if (this.realm24Unlocked) this.leftAvailable = true; else this.leftAvailable = false;
				if (this.movedLeft) {
					this.mapPointsIndex = 183;
					this.movedLeft = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 181;
					this.movedUp = false;
				}
				this.leftwardMapPoint = this.mapPoints[183];
				this.upwardMapPoint = this.mapPoints[181];
			}
			else if (this.mapPointsIndex == 183) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 184;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 182;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[184];
				this.rightwardMapPoint = this.mapPoints[182];
			}
			else if (this.mapPointsIndex == 184) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 185;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 183;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[185];
				this.rightwardMapPoint = this.mapPoints[183];
			}
			else if (this.mapPointsIndex == 185) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 186;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 184;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[186];
				this.rightwardMapPoint = this.mapPoints[184];
			}
			else if (this.mapPointsIndex == 186) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 187;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 185;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[187];
				this.rightwardMapPoint = this.mapPoints[185];
			}
			else if (this.mapPointsIndex == 187) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 188;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 186;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[188];
				this.rightwardMapPoint = this.mapPoints[186];
			}
			else if (this.mapPointsIndex == 188) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 189;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 187;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[189];
				this.rightwardMapPoint = this.mapPoints[187];
			}
			else if (this.mapPointsIndex == 189) {
				if (this.realm25Unlocked) this.upAvailable = true; else this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 190;
					this.movedUp = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 188;
					this.movedRight = false;
				}
				this.upwardMapPoint = this.mapPoints[190];
				this.rightwardMapPoint = this.mapPoints[188];
			}
			else if (this.mapPointsIndex == 190) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 191;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 189;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[191];
				this.downwardMapPoint = this.mapPoints[189];
			}
			else if (this.mapPointsIndex == 191) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 192;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 190;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[192];
				this.downwardMapPoint = this.mapPoints[190];
			}
			else if (this.mapPointsIndex == 192) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 193;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 191;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[193];
				this.downwardMapPoint = this.mapPoints[191];
			}
			else if (this.mapPointsIndex == 193) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 194;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 192;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[194];
				this.downwardMapPoint = this.mapPoints[192];
			}
			else if (this.mapPointsIndex == 194) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = false;
				if (this.realm26Unlocked) this.leftAvailable = true; else this.leftAvailable = false;
				if (this.movedLeft) {
					this.mapPointsIndex = 195;
					this.movedLeft = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 193;
					this.movedDown = false;
				}
				this.leftwardMapPoint = this.mapPoints[195];
				this.downwardMapPoint = this.mapPoints[193];
			}
			else if (this.mapPointsIndex == 195) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 196;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 194;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[196];
				this.rightwardMapPoint = this.mapPoints[194];
			}
			else if (this.mapPointsIndex == 196) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 197;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 195;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[197];
				this.rightwardMapPoint = this.mapPoints[195];
			}
			else if (this.mapPointsIndex == 197) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 198;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 196;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[198];
				this.rightwardMapPoint = this.mapPoints[196];
			}
			else if (this.mapPointsIndex == 198) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 199;
					this.movedUp = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 197;
					this.movedRight = false;
				}
				this.upwardMapPoint = this.mapPoints[199];
				this.rightwardMapPoint = this.mapPoints[197];
			}
			else if (this.mapPointsIndex == 199) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 200;
					this.movedUp = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 198;
					this.movedDown = false;
				}
				this.upwardMapPoint = this.mapPoints[200];
				this.downwardMapPoint = this.mapPoints[198];
			}
			else if (this.mapPointsIndex == 200) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = false;
				if (this.realm27Unlocked) this.leftAvailable = true; else this.leftAvailable = false;
				if (this.movedLeft) {
					this.mapPointsIndex = 201;
					this.movedLeft = false;
				}
				else if (this.movedDown) {
					this.mapPointsIndex = 199;
					this.movedDown = false;
				}
				this.leftwardMapPoint = this.mapPoints[201];
				this.downwardMapPoint = this.mapPoints[199];
			}
			else if (this.mapPointsIndex == 201) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 202;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 200;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[202];
				this.rightwardMapPoint = this.mapPoints[200];
			}
			else if (this.mapPointsIndex == 202) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 203;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 201;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[203];
				this.rightwardMapPoint = this.mapPoints[201];
			}
			else if (this.mapPointsIndex == 203) {
				this.upAvailable = false;
				this.downAvailable = false;
				this.rightAvailable = true;
				this.leftAvailable = true;
				if (this.movedLeft) {
					this.mapPointsIndex = 204;
					this.movedLeft = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 202;
					this.movedRight = false;
				}
				this.leftwardMapPoint = this.mapPoints[204];
				this.rightwardMapPoint = this.mapPoints[202];
			}
			else if (this.mapPointsIndex == 204) {
				this.upAvailable = false;
				this.downAvailable = true;
				this.rightAvailable = true;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 205;
					this.movedDown = false;
				}
				else if (this.movedRight) {
					this.mapPointsIndex = 203;
					this.movedRight = false;
				}
				this.downwardMapPoint = this.mapPoints[205];
				this.rightwardMapPoint = this.mapPoints[203];
			}
			else if (this.mapPointsIndex == 205) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 206;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 204;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[206];
				this.upwardMapPoint = this.mapPoints[204];
			}
			else if (this.mapPointsIndex == 206) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 207;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 205;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[207];
				this.upwardMapPoint = this.mapPoints[205];
			}
			else if (this.mapPointsIndex == 207) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 208;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 206;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[208];
				this.upwardMapPoint = this.mapPoints[206];
			}
			else if (this.mapPointsIndex == 208) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 209;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 207;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[209];
				this.upwardMapPoint = this.mapPoints[207];
			}
			else if (this.mapPointsIndex == 209) {
				this.upAvailable = true;
				this.downAvailable = true;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedDown) {
					this.mapPointsIndex = 210;
					this.movedDown = false;
				}
				else if (this.movedUp) {
					this.mapPointsIndex = 208;
					this.movedUp = false;
				}
				this.downwardMapPoint = this.mapPoints[210];
				this.upwardMapPoint = this.mapPoints[208];
			}
			else if (this.mapPointsIndex == 210) {
				this.upAvailable = true;
				this.downAvailable = false;
				this.rightAvailable = false;
				this.leftAvailable = false;
				if (this.movedUp) {
					this.mapPointsIndex = 209;
					this.movedUp = false;
				}
				// Only upwardMapPoint is current at this node; the other three keep values written
				// at earlier nodes.
				this.upwardMapPoint = this.mapPoints[209];
			}
			// Clears every request after the branch, whether it was used, lost to the
			// forward-first order, or aimed at a direction this node does not test. Example: at
			// node 9 a movedLeft is never tested and is wiped here, so the hero stays at 9.
			this.movedUp = false;
			this.movedDown = false;
			this.movedRight = false;
			this.movedLeft = false;
			// Counts this call toward the two that make one refresh.
			this.updateIndex++;
			// At 2 the refresh ends: the first call handled any step, and the second described the
			// node the hero now stands on. Resetting to 0 readies the counter for the next time
			// updateMapPoint is set.
			if (this.updateIndex == 2) {
				this.updateIndex = 0;
				this.updateMapPoint = false;
				// Cleared only after the second call, so heroMakingMove is not released while the
				// flags and neighbour points still describe the previous node.
				this.heroControls.heroMakingMove = false;
			}
		}
	}
	
	public virtual void Main() {
	}
}
