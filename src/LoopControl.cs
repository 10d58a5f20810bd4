/*
 * Builds an endless track from prefab pieces laid end to end along the z axis, and reuses pieces
 * that fall behind. Awake picks one of five fixed piece sequences from a value saved in
 * PlayerPrefs and moves that saved value on for the next run. Start then places the first piece
 * and ramps the player's speed up. Every third frame, Update checks how far the next placement
 * point lies ahead of the player and calls AddPiece when the gap is under 400 units. AddPiece
 * takes the next index from the sequence and either reuses a matching inactive piece or
 * instantiates a new one. It then retires the sixth-newest piece and raises the speed, the
 * achievement checks and the boosters as the count of placed pieces grows.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The piece array needs an entry with a PieceController at every index the chosen sequence
/// contains, and player and help must be assigned, because AddPiece and Update use them without
/// null checks.
/// </summary>
public class LoopControl : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so before then it holds null or an instance left by an
    /// earlier scene, since statics outlive scene loads.
    /// </summary>
    public static LoopControl obj;
	public Transform player;
	public GameObject[] piece;
	/// <summary>
	/// Length of one piece along z. Init sets it to 182, and every placement moves the next
	/// position forward by this amount.
	/// </summary>
	private float piece_size;
	/// <summary>
	/// World position where the next piece will be placed. Its z is compared with the player's z in
	/// Update to decide when more track is needed.
	/// </summary>
	private Vector3 piece_start_pos;
	/// <summary>
	/// Reset to zero in Awake for each new run; this class writes it nowhere else.
	/// </summary>
	public static float distanceTravelled;
	public GameObject blasteff;
	public GameObject particleblast;
    /// <summary>
    /// Sequence of indices into piece, chosen once in Awake and read cyclically by AddPiece.
    /// </summary>
    private int[] pieceorder;
	[HideInInspector]
    public int id;

    public GameObject help;
    /// <summary>
    /// Only order 1 sets this to true, and Update shows the help object only while it is true and
    /// fewer than six pieces are placed.
    /// </summary>
    public static bool _help=true;
    /// <summary>
    /// During Awake this holds the order used for this run. After Awake it holds the value saved
    /// for the next run, so it no longer matches the active sequence unless it is 1.
    /// </summary>
    public static int themeorder = 1;

    private void Awake()
    {
        // The saved value decides the sequence. When the key is absent the run uses order 1.
        if (PlayerPrefs.HasKey("subwayfirsthelp"))
        {
            themeorder = PlayerPrefs.GetInt("subwayfirsthelp");
            // A stored value above 5 wraps to 2 and is saved back before a sequence is chosen, so
            // order 1 only comes from a missing key.
            if(themeorder>5)
            {
                themeorder = 2;
                PlayerPrefs.SetInt("subwayfirsthelp",themeorder);
            }
        }
        else
        {
            themeorder = 1;
        }
      
        print("GOT ORDER THEME:" + themeorder);
        if(themeorder==1)
        {
            // Each value is an index into piece and is also stored as that piece's pieceIndex so
            // pooled copies can be matched. AddPiece reads pieceorder[id % Length], so after the
            // last entry the track starts again from the first value.
            pieceorder = new int[]{
			//RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			22,21,23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,41,25,26,27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
			//RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,41,25,26,27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,
			// RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
			//STATION 
			// RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-LANDING-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,41,25,26,27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94
        };
            // Order 1 is the only one that enables the help object.
            _help = true;
        }else if(themeorder==2)
        {
            // Used when the stored value is 2. The end of Awake then saves 3 for the next run.
            pieceorder = new int[]{
                // BONUS    // RIGHT-RIGHT-DOWNSIDE-TAKEOFF-UP-UP
			25,28,23,21,31,37,
            // BONUS    // RIGHT-1L-RIGHT-DOWNSIDE-DOUBLEGATE
            57,52,50,55,58,54,60,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,
            //BONUS //LEFT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-LANDING-RIGHT-RIGHT
            24,28,25,35,32,36,38,40,30,43,21,24,35,41,25,26,
            // RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
            //RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,
            // RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
            // RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
            23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,41,25,26,27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
            // DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
            7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
            // TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
            43,30,33,25,27,21,34,36,38,39,23,23,29,35,
            90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94
        };
            _help = false;
        }
        else if (themeorder == 3)
        {
            // Used when the stored value is 3; 4 is saved for the next run.
            pieceorder = new int[]{
                // RIGHT-RIGHT-LEFT-LEFT-LEFT-LEFT-RIGHT-LEFT-LEFT-LEFT-STAIR
			25,33,21,30,23,43,36,25,37,
            // stair 1st a teks
			77,75,74,80,78,75,73,71,76,74,61,62,34,36,38,39,23,23,29,35,37,
			// 3L DOWNWARD
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,
			// RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,
			//LEFT SIDE + downward STAIA TEKS
            52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// LEFT-LEFT-LEFT-LEFT-LEFT-LEFT-LEFT-LEFT-TAKEOFF-LANDING-RIGHT-RIGHT
			28,43,32,43,35,25,26,25,
			//stair st a teks
			28,23,21,31,37,
			// 9L UP-DOWNWARD
			57,52,50,55,58,54,60,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,
			//BONUS //LEFT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-LANDING-RIGHT-RIGHT
            24,28,25,35,32,36,38,40,30,43,21,24,35,41,25,26,
			// RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
            27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
			//RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,
			// RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// LEFT-LEFT-LEFT-LEFT-LEFT-LEFT-LEFT-LEFT-TAKEOFF-LANDING-RIGHT-RIGHT
			8,10,12,14,15,16,
			// LEFT SIDE +stair 2teks
			74,80,78,75,73,71,76,74,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
			//RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			//DOWNWARD
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,
			// RIGHT SIDE
			24,28,25,35,32,36,38,40,30,43,21,24,35,41,25,26,27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			37,7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
			//LEFT-LEFT-FIRSTGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35
        };
            _help = false;
        }
       
        else if (themeorder == 4)
        {
            // Used when the stored value is 4; 5 is saved for the next run.
            pieceorder = new int[]{
                // RIGHT-RIGHT-DOWNSIDE-TAKEOFF-UP-UP
			22,21,23,28,31,43,24,28,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			37,7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,
            // RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			25,35,32,36,38,40,30,43,21,24,35,41,25,26,27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
            //RIGHT-RIGHT-UPIN-LEFT-LEFT-TAKEOFF-LANDING-RIGHT-RIGHT
            8,10,12,14,15,16,74,80,78,75,73,71,76,74,
			// RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
            34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
			//RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			37,7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,
			// RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			24,28,25,35,32,36,38,40,30,43,21,24,35,41,25,26,27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
            // RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
            // RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,
			// RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			24,28,25,35,32,36,38,40,30,43,21,24,35,41,25,26,27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
            // RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35
        };
            _help = false;
        }
        else if (themeorder == 5)
        {
            // Used when the stored value is 5. The increment reaches 6, which the wrap below turns
            // into 2.
            pieceorder = new int[]{
                // RIGHT-RIGHT-TAKEOFF-UP-UP
			22,21,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,41,25,26,27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
			//RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,41,25,26,27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,
			// RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94,93,100,99,98,97,96,94,
			//RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			23,28,31,43,24,28,25,35,32,36,38,40,30,43,21,24,35,41,25,26,27,32,36,43,30,33,25,27,21,34,36,38,39,23,23,29,35,37,
			// DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-DOWN-LANDING-RIGHT-RIGHT
			7,3,9,12,11,13,5,2,9,14,15,6,8,10,3,14,2,17,15,4,14,13,6,4,13,2,4,6,8,10,12,14,15,16,17,59,53,61,58,57,52,51,59,54,51,53,59,60,58,54,55,52,50,57,59,51,61,62,
			// TRAFFIC -LANLDINGGATE-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-RIGHT-TAKEOFF-UP-UP
			43,30,33,25,27,21,34,36,38,39,23,23,29,35,
			90,98,95,98,99,97,91,92,93,94,92,95,93,96,91,97,98,99,92,90,95,99,98,92,94
        };
            _help = false;
        }
        // Run-wide statics are cleared here because static values survive scene reloads.
        distanceTravelled = 0;
		GameController._coinscollected = 0;
        // Moves the saved order on by one for the next run, for example 3 becomes 4. Order 1
        // writes nothing here, so the key keeps whatever state it had.
        if (themeorder > 1)
        {
            themeorder++;
            PlayerPrefs.SetInt("subwayfirsthelp",themeorder);
        }
        // Wraps 6 back to 2, so later runs cycle through 2, 3, 4, 5, 2 and order 1 does not come
        // back from this code.
        if (themeorder > 5)
        {
            themeorder = 2;
            PlayerPrefs.SetInt("subwayfirsthelp", themeorder);
        }

    }

	// Use this for initialization
	void Start ()
    {
		// Init needs the pieceorder that Awake filled in, and Unity runs Awake before Start, so
		// this order holds. AddPiece does not read obj, so assigning obj after Init is fine.
		Init ();
        obj = this;
        Application.targetFrameRate = 50;
        // Tweens a value from 0 to 0.9 over 2 seconds and passes it to StartVehicle by name on
        // every update, so the player speeds up gradually from a standstill. AddPiece also writes
        // RPlayer.vspeed, and whichever writes last wins.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0f, "to", 0.9f, "onupdate", "StartVehicle", "time", 2, "delay", 0f));
        // Calls ShowAd by name one second after Start.
        Invoke("ShowAd",1);
    }

    void ShowAd()
    {
        AdsManager.mee.IngameAd(1, 1);
    }
    void StartVehicle(float sp)
    {
        // Callback for the iTween ramp started in Start. It sets the shared player speed directly.
        RPlayer.vspeed = sp;
    }

	void Init(){
		// Every offset calculation depends on this length, so pieces only meet without gaps if
		// each prefab is this long along z.
		piece_size = 182;
        // The first placed piece goes one piece length ahead of piece[0]'s position, for example z
        // 0 gives a first placement at z 182.
        piece_start_pos = piece [0].transform.position + new Vector3 (0, 0, piece_size);
        AddPiece();
	}

    /// <summary>
    /// Every piece placed so far, in placement order. Entries are never removed, so a reused piece
    /// appears again at its new position in the list.
    /// </summary>
    List<GameObject> gamepcs = new List<GameObject>();
    /// <summary>
    /// Inactive pieces waiting for reuse. A piece is taken from here only when its pieceIndex
    /// equals the index the sequence needs.
    /// </summary>
    List<GameObject> Pool = new List<GameObject>();
    void AddPiece()
    {
        // The modulo wraps the sequence, for example id 500 with a length of 480 reads entry 20.
        int pcpiece = pieceorder[id % pieceorder.Length];

        bool found = false;
        GameObject n_pc = null;
        // Linear search for the first pooled piece with the needed index. RemoveAt during the loop
        // is fine because the loop breaks right after it.
        for (int a = 0; a < Pool.Count; a++)
        {
            GameObject g = Pool[a];
            int _pcid = g.GetComponent<PieceController>().pieceIndex;
            if (_pcid == pcpiece)
            {
                g.transform.position = piece_start_pos;
                g.SetActive(true);
                gamepcs.Add(g);
                piece_start_pos += new Vector3(0, 0, piece_size);
                n_pc = g;
                Pool.RemoveAt(a);
                // ResetAll runs after the piece is moved and reactivated, so it resets a piece
                // that is already live at its new position.
                g.GetComponent<PieceController>().ResetAll();
                found = true;
                break;
            };
        }

        // Without a pooled match a fresh copy is made. Its pieceIndex is tagged here so that it
        // can be matched when it later returns to the pool.
        if (!found)
        {
            GameObject nitem = Instantiate(piece[pcpiece]);
            nitem.GetComponent<PieceController>().pieceIndex = pcpiece;
            nitem.transform.position = piece_start_pos;
            gamepcs.Add(nitem);
            piece_start_pos += new Vector3(0, 0, piece_size);
            n_pc = nitem;
            // New pieces start with booster 0; boosters are assigned further down only on certain
            // counts.
            nitem.GetComponent<PieceController>().ShowBooster(0);
        }
        // Once more than five pieces exist, the one placed six calls ago is deactivated and
        // pooled, so at most five recent pieces stay active. For example, at count 7 the entry at
        // index 1 is retired.
        if(gamepcs.Count>5)
        {
            GameObject last = gamepcs[gamepcs.Count-6];
            last.SetActive(false);
            Pool.Add(last);
        }

        // id counts this placement before the thresholds below are tested, so the first AddPiece
        // from Init sees id 1.
        id++;
        // The speed bands use strict bounds, so id 10, 15, 20 and so on up to 45 match no band and
        // keep the speed set on the previous call. Below id 7 the iTween ramp value stays in
        // effect.
        if (id > 6 && id < 10)
        {
            RPlayer.vspeed = 1.2f;
        }

        if (id > 10 && id < 15)
        {
            RPlayer.vspeed = 1.25f;
        }

        if (id > 15 && id < 20)
        {
            RPlayer.vspeed = 1.3f;
        }

        if (id > 20 && id < 25)
        {
            RPlayer.vspeed = 1.35f;
        }

        if (id > 25 && id < 30)
        {
            RPlayer.vspeed = 1.4f;
        }

        if (id > 30 && id < 35)
        {
            RPlayer.vspeed = 1.45f;
        }

        if (id > 35 && id < 40)
        {
            RPlayer.vspeed = 1.5f;
        }

        if (id > 40 && id < 45)
        {
            RPlayer.vspeed = 1.55f;
        }

        if (id > 45)
        {
            RPlayer.vspeed = 1.6f;
        }

        // The checks are cumulative and repeat on every placement, for example at id 50 indices 0
        // through 4 are all checked again each time a piece is added.
        if(id>=10)
        {
            GSConfig.CheckAchievments(0);
        }

        if (id >= 20)
        {
            GSConfig.CheckAchievments(1);
        }

        if (id >= 30)
        {
            GSConfig.CheckAchievments(2);
        }

        if (id >= 45)
        {
            GSConfig.CheckAchievments(3);
        }

        if (id >= 50)
        {
            GSConfig.CheckAchievments(4);
        }

        if (id >= 55)
        {
            GSConfig.CheckAchievments(5);
        }

        if (id >= 60)
        {
            GSConfig.CheckAchievments(6);
        }

        if (id >= 65)
        {
            GSConfig.CheckAchievments(7);
        }

        if (id >= 70)
        {
            GSConfig.CheckAchievments(8);
        }

        if (id >= 80)
        {
            GSConfig.CheckAchievments(9);
        }


        // Runs on ids 12, 18, 24 and so on, the multiples of six above 8, and only on the piece
        // just placed.
        if (id % 6==0&&id>8)
        {
            // The integer Random.Range excludes its upper bound, so this gives 0 to 4. Clamping
            // turns 0 into 1, which makes booster 1 twice as likely as 2, 3 or 4, and the upper
            // branch is never taken.
            int booster = Random.Range(0, 5);
            if (booster <= 0)
            {
                booster = 1;
            }else if (booster > 4)
            {
                booster = 4;
            }
            n_pc.GetComponent<PieceController>().ShowBooster(booster);
        }
    }

    /// <summary>
    /// Frame counter that cycles from 0 to 99 and throttles the distance check.
    /// </summary>
    int cnt;
    void Update()
    {
        // Evaluated every frame, so the help object hides as soon as the sixth piece is placed,
        // even when _help is true.
        help.SetActive(_help && id < 6);
        cnt++;
        // When the counter wraps from 99 to 0, both frames are multiples of three, so two checks
        // run back to back once per cycle.
        if (cnt >= 100)
            cnt = 0;

        if (cnt % 3 == 0)
        {
            // Gap along z between the next placement point and the player.
            float dis = piece_start_pos.z - player.position.z;

            // Only one piece is added per check, so if the player outruns the track, the gap
            // closes over several checks instead of all at once.
            if (dis < 400)
                AddPiece();
        }
    }
}
