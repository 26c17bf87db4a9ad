/*
 * Static per-level tables, read through the class name with no instance: objective lines,
 * passenger call lines, rewards, time values, mistake limits, car-hit counts and bonus labels. The
 * level scripts index CallObjective directly, so its length limits which indices they can use.
 */
using UnityEngine;

public class LevelConstants : MonoBehaviour {
	
	/// <summary>
	/// Ten lines, made of the same five lines written twice.
	/// </summary>
	public static string[] levelObjective = new string[] {

            "- As a Flying Taxi Driver wait for passenger's call for Volocopter Right.",
            "- Reach to passenger Pick up spot on time.",
            "- Drop traverlers at their destination point.",
            "- Well ! You did a good job.Wait for the call of Next passenger.",
            "- Drop traverlers at their destination point.",


                "- As a Flying Taxi Driver wait for passenger's call for Volocopter Right.",
            "- Reach to passenger Pick up spot on time.",
            "- Drop traverlers at their destination point.",
            "- Well ! You did a good job.Wait for the call of Next passenger.",
            "- Drop traverlers at their destination point."
	};
	
	
	/// <summary>
	/// Nine entries, indices 0 to 8. Level3, Level4 and Level5 read 4, 6 and 8, so 8 is the highest
	/// valid index.
	/// </summary>
	public static string[] CallObjective = new string[] {

            "Hey! I would like to book volocopter ride. Kindly reach at given destination.",
            "Hi, I have scheduled a flight for stated location.",
            "Kindly get the ride confirmed.",
            "Hello! I'm waiting for my flight that i booked while ago.",
            "Can you confirm flight pick up time?",
            "Hi, can you please note my pickup location?",
            "Please come at the stated pick up point.",
            "would you like to tell me about your arriving time?",


            "Hi, can you please note my pickup location?"

            
	};

    /// <summary>
    /// Ten rewards, rising from 300 to 3000.
    /// </summary>
    public static int[] levelReward = new int[]
    {
        300,
        500,
        700,
        900,
        1200,
        1500,
        2000,
        2200,
        2500,
        3000
       
    };
    public static int[] levelTime = new int[]
    {
        180,
        300,
        300,
        300,
        300,
        120,
        120,
        150,
        150,
        150
    };
    /// <summary>
    /// Ten strings written as minutes and seconds.
    /// </summary>
    public static string[] levelTime_LS = new string[]
    {
        "01:30",
        "01:40",
        "02:00",
        "02:20",
        "02:40",
        "03:00",
        "03:00",
        "03:00",
        "03:00",
        "03:00",
    };
    /// <summary>
    /// Eleven entries, one more than the ten-entry tables. The first ten fall from 6 to 3, and the
    /// last is 100.
    /// </summary>
    public static int[] levelMistakes = new int[]
    {
        6,
        6,
        5,
        5,
        4,
        4,
        4,
        3,
        3,
        3,
        100
    };
   public static int[] totalCarsHit = new int[]
   {
       3,
       4,
       4,
       5,
       5,
       6,
       6,
       7,
       7,
       8
   };
   /// <summary>
   /// Three labels, indices 0 to 2.
   /// </summary>
   public static string[] bounsHint = new string[]
   {

        "Perfect Hit",
        "Awesome Hit",
        "Good Hit"
   };
   
}
