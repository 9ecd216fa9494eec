/*
 * Holds the shared state of a game view built on DataF: scene objects and UI references assigned
 * from outside, speeds, per-layer background numbers, timers, mode flags, and lists of Poop,
 * TextMove and float items. Only fields are declared, so behaviour comes from code that reads and
 * writes them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DataGame : DataF 
{
	protected Hero hero;
	protected Cow cow;
	protected Mate mate;

	/// <summary>
	/// Each of the three background layers gets two object references, suffixed _1 and _2.
	/// </summary>
	public GameObject bg1_1;
	public GameObject bg1_2;
	public GameObject bg2_1;
	public GameObject bg2_2;
	public GameObject bg3_1;
	public GameObject bg3_2;
	public GameObject cowEat;
	public GameObject cowSee;
	public GameObject rateGame;

	public ButtonTable _table;

	public PoopUI _poopUI;
	public GoogleS googleS;

	protected GameObject heroObj;

	protected GameObject cowObj;
	protected GameObject mateObj;

	public GameObject gameName;
	public GameObject tutorialObj;

	/// <summary>
	/// Both speed and speedHero start at this value of 0.05 rather than at zero.
	/// </summary>
	protected const float SPEED_MIN = 0.05f;
	protected float speed = SPEED_MIN;
	protected float speed1;
	protected float speed2;
	protected float speed3;

	protected float speedHero = SPEED_MIN;
	protected float speedD;
	protected int reduceSpeedTime;

	protected float bg1Side;
	protected float bg2Side;
	protected float bg3Side;

	protected float bg1Dist;
	protected float bg2Dist;
	protected float bg3Dist;

	protected float bg1Y;
	protected float bg2Y;
	protected float bg3Y;

	protected float posCowKick;
	protected float mySpeed;
	protected float newSpeed;

	protected Vector3 v3;

	protected int timeStart;
	/// <summary>
	/// Starts at 1, as poopStatus does, not at the default 0.
	/// </summary>
	protected int defeatStatus = 1;

	protected int defeatTime;

	protected int newChangeSpeed;

	protected bool goMode;
	protected bool needChangeSpeed;
	protected bool goModeUp;

	protected float targetSpeed;
	protected float targetSpeedAcp;

	protected int poopTime;
	public int poopStatus = 1;

	protected int poopN;
	protected int scoreGame;

	protected Camera _cam;
	protected bool poopYeah;
	protected bool throwMode;
	protected bool statusThrow;

	protected bool toThrowMode;
	protected bool gameMode;
	public bool cowMode;
	public bool tutorialMode;
	protected bool defeatMode;
	public bool catchPoop;

	public bool pauseForADS;
	public bool ADSfail;
	public int ADSfail_time;

	protected bool pauseMode;
	protected Text score;

	protected AdsGame _ads;

	/// <summary>
	/// The three lists are created with the object, so they start empty instead of null.
	/// </summary>
	protected List<Poop> arrPoop = new List<Poop> ();
	protected List<TextMove> arrText = new List<TextMove> ();
	protected List<float> arrSpeed = new List<float> ();
}
