/*
 * Plays the game's music, button, pickup, checkpoint and skid clips, and mixes a four-layer engine
 * sound whose pitch and volume follow CurentSpeed and IsACCELARATING, both set from outside. The
 * first instance survives scene loads and is reachable through Instance. StartCarEngineSound
 * starts the four engine sources and turns on the per-frame mixing in Update; StopCarEngineSound
 * stops them and turns it off.
 */
using UnityEngine;

public class BGSound : MonoBehaviour
{
    /// <summary>
    /// Set by the first object to run Awake; any later copy destroys itself.
    /// </summary>
    private static BGSound instance = null;

    public AudioSource sound1, BTSound, playarea;
	
	private bool CarEngineOn = false;

	public AudioSource skidding,daimondSound,checkPointSound,carLandSound;
    public AudioSource HighAcc, LowAcc, HighDicc, LowDicc;
    private bool EngineSoundOnOff = false;
    public int MAXSPEED = 70;
    public float CurentSpeed;
    public bool IsACCELARATING = false;

    public static BGSound Instance
    {
        get { return instance; }
    }


    void Awake()
    {
        if (instance != null && instance != this)
        {
            // A duplicate returns before DontDestroyOnLoad, so only the first object is kept
            // across scenes.
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);


    }
    // Use this for initialization
    void Start()
    {
        // Doppler stays at 0 until StartCarEngineSound sets it to 1, and StopCarEngineSound sets
        // it back to 0.
        HighAcc.minDistance = 5.0f;
        LowAcc.minDistance = 5.0f;
        HighDicc.minDistance = 5.0f;
        LowDicc.minDistance = 5.0f;

        HighAcc.dopplerLevel = 0;
        LowAcc.dopplerLevel = 0;
        HighDicc.dopplerLevel = 0;
        LowDicc.dopplerLevel = 0;


    }

    // Update is called once per frame
    void Update()
    {

        if (EngineSoundOnOff)
        {
            // CurentSpeed is a float, so this is float division, and MAXSPEED must be nonzero.
            // With MAXSPEED 70 and CurentSpeed 35 the ratio is 0.5: the low layers get pitch 2.5
            // and the high layers 0.5. HighAcc and HighDicc both get volume 0.5, so the two high
            // layers crossfade as speed rises.
            LowAcc.pitch = (CurentSpeed / MAXSPEED) * 5;
            LowDicc.pitch = (CurentSpeed / MAXSPEED) * 5;
            HighAcc.pitch = CurentSpeed / MAXSPEED;
            HighDicc.pitch = CurentSpeed / MAXSPEED;
           

            HighAcc.volume = CurentSpeed / MAXSPEED;
            HighDicc.volume = 1.0f - (CurentSpeed / MAXSPEED);

            if (IsACCELARATING)
            {
                // MAXSPEED / 5 is integer division, giving 14 for 70. At speed 7, LowAcc and
                // LowDicc each get 0.5. Above 14 the low volumes keep their last values.
                if (CurentSpeed <= MAXSPEED / 5)
                {
                    LowAcc.volume = CurentSpeed / (MAXSPEED / 5);
                    LowDicc.volume = 1.0f - (CurentSpeed / (MAXSPEED / 5));
                }
            }
            else
            {
                LowAcc.volume = 0;
                LowDicc.volume = 0;
            }
        }

        // Runs even when engine mixing is off, and after the assignments above, so at speed 10 or
        // below HighDicc ends the frame at pitch 1 and full volume.
        if (CurentSpeed <= 10)
        {
            HighDicc.pitch = 1;
            HighDicc.volume = 1;
        }


    }

    public void bgPlay()
    {
        sound1.Play();
    }

    public void bgStop()
    {
        sound1.Stop();
    }

    public void playAreaPlay()
    {
        playarea.Play();
    }

    public void playAreaStop()
    {
        playarea.Stop();
    }
    public void BTEffect()
    {
        BTSound.Play();
    }

    public void CarEngineStart()
    {
        CarEngineOn = true;
    }
    public void CarEngineStop()
    {
        CarEngineOn = false;
    }
    public void skiddingOn()
    {
        skidding.Play();
    }
    public void skiddingOff()
    {
        skidding.Stop();
    }
    public void playDaimond()
    {
        daimondSound.Play();
    }
    public void playCheckPoint()
    {
        checkPointSound.Play();
    }

    public void StartCarEngineSound()
    {
        HighAcc.dopplerLevel = 1;
        LowAcc.dopplerLevel = 1;
        HighDicc.dopplerLevel = 1;
        LowDicc.dopplerLevel = 1;

        HighAcc.Play();
        LowAcc.Play();
        HighDicc.Play();
        LowDicc.Play();

        EngineSoundOnOff = true;

    }
    public void StopCarEngineSound()
    {
        HighAcc.dopplerLevel = 0;
        LowAcc.dopplerLevel = 0;
        HighDicc.dopplerLevel = 0;
        LowDicc.dopplerLevel = 0;

        HighAcc.Stop();
        LowAcc.Stop();
        HighDicc.Stop();
        LowDicc.Stop();


        EngineSoundOnOff = false;
    }



}
