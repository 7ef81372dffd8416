/*
 * Each frame, copies player input into the controlHub component found on gameScenario: throttle,
 * steering, mass shift, brakes, ESP, restart and reverse. Input comes from the keyboard axes and
 * keys, or, when ismobilecontrolsEnable is set, from the static flags BikeControls_v writes and
 * from the accelerometer. The on-screen lean flags override steering in both modes. The class also
 * shows the hub's speed and runs the start countdown: a coroutine lowers timeLeft and Update
 * lights the signal images and starts the race.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class keyboardControls : MonoBehaviour
{
    GameObject ctrlHub;
    controlHub outsideControls;
    
    public Text txt_Speedval;
    public Text txt_SpeedShadow;
    public GameObject SignalLightParent;
    public Image[] signalLIghts;
    public Sprite GreenImg;

    private float _horizontal;
    private float _vertical;

    /// <summary>
    /// Set in Start. BikeControls_v checks it before writing the throttle and brake flags.
    /// </summary>
    public static keyboardControls _inst = null;
    public static bool isForwardmove;
    public static bool isbreak;
    public static bool isLeftLean;
    public static bool isRightLean;
    public Text txt_CountDownTimre;
    public int timeLeft = 3;
    void Start()
    {

        _inst = this;
        ctrlHub = GameObject.Find("gameScenario");

        outsideControls = ctrlHub.GetComponent<controlHub>();

        StartCoroutine("LoseTime");
        // WaitForSeconds in LoseTime runs on scaled time, so the countdown would stall if
        // timeScale were left at 0.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

        txt_Speedval.text = outsideControls.speedval.ToString();
        txt_SpeedShadow.text = txt_Speedval.text;


        if (Input.GetKey(KeyCode.Alpha2))
        {
            //do nothing
        }
        else
        {
            // The forward axis is scaled down, so 1 becomes about 0.899, while negative values are
            // multiplied back to their raw size. While Alpha2 is held this step is skipped, and
            // the keyboard branch sets 1 instead.
            outsideControls.Vertical = Input.GetAxis("Vertical") / 1.112f;

            if (Input.GetAxis("Vertical") < 0)
            {
                outsideControls.Vertical = outsideControls.Vertical * 1.112f;
            }
        }

        if (outsideControls.ismobilecontrolsEnable)
        {
            if (keyboardControls.isForwardmove &&  outsideControls.startRace == true)
            {
                // The throttle ramps by 0.01 per frame and reaches the 0.8 cap after 80 frames.
                // Multiplied by 1.112, that sends about 0.89 to the hub, while VerticalMassShift
                // climbs 0.1 per frame up to 1.
                _vertical += 0.01f;
                if (_vertical > 0.8f)
                {
                    _vertical = 0.8f;
                }
                outsideControls.Vertical = _vertical;
                outsideControls.Vertical = outsideControls.Vertical * 1.112f;
                outsideControls.VerticalMassShift = outsideControls.VerticalMassShift = outsideControls.VerticalMassShift + 0.1f;
                if (outsideControls.VerticalMassShift > 1.0f)
                {
                    outsideControls.VerticalMassShift = 1.0f;
                }
            }
            else if (keyboardControls.isbreak == false)
            {
                // Only the local ramp resets here; the hub's Vertical keeps the axis value written
                // above.
                _vertical = 0;
            }
            else if (keyboardControls.isbreak == true)
            {
                // Starting from 0, one frame gives -2, which passes the below -1 check and is set
                // to -2, so the hub receives -2 × 1.112 = -2.224.
                _vertical -= 2f;
                if (_vertical < -1)
                {
                    _vertical = -2;
                }
                outsideControls.Vertical = _vertical;
                outsideControls.Vertical = outsideControls.Vertical * 1.112f;
            }
			
			
            if (BikeControls_v.isFrntBreak == true)
            {
                // BikeControls_v.isFrntBreak sets rearBrakeOn and pulls VerticalMassShift down by
                // 0.1 per frame to a floor of -1.
                outsideControls.rearBrakeOn = true;
                outsideControls.VerticalMassShift = outsideControls.VerticalMassShift = outsideControls.VerticalMassShift - 0.1f;
                if (outsideControls.VerticalMassShift < -1.0f)
                {
                    outsideControls.VerticalMassShift = -1.0f;
                }
            }
            else
            {
                outsideControls.rearBrakeOn = false;
            }
			
			
            if (keyboardControls.isForwardmove == false && BikeControls_v.isFrntBreak == false )
            {
                outsideControls.VerticalMassShift = 0.000f;
            }

            // Steering is the tilt times 3.5, so a tilt of 0.2 gives 0.7; no clamp is applied
            // here.
            outsideControls.Horizontal = Input.acceleration.x * 3.5f;
            outsideControls.HorizontalMassShift = outsideControls.HorizontalMassShift = Input.acceleration.x;
        }
        else
        {

            outsideControls.Horizontal = Input.GetAxis("Horizontal");

            if (Input.GetKey(KeyCode.Alpha2))
            {
                outsideControls.Vertical = 1;
            }

            if (Input.GetKey(KeyCode.F))
            {
                outsideControls.VerticalMassShift = outsideControls.VerticalMassShift = outsideControls.VerticalMassShift + 0.1f;
                if (outsideControls.VerticalMassShift > 1.0f)
                {
                    outsideControls.VerticalMassShift = 1.0f;
                }
            }
            if (Input.GetKey(KeyCode.V))
            {
                outsideControls.VerticalMassShift = outsideControls.VerticalMassShift = outsideControls.VerticalMassShift - 0.1f;
                if (outsideControls.VerticalMassShift < -1.0f)
                {
                    outsideControls.VerticalMassShift = -1.0f;
                }
            }

            // Holding both F and V adds and subtracts 0.1 in the same frame, and releasing both
            // resets the mass shift to 0.
            if (Input.GetKey(KeyCode.V) == false && Input.GetKey(KeyCode.F) == false)
            {
                outsideControls.VerticalMassShift = 0.000f;
            }
            if (Input.GetKey(KeyCode.X))
            {
                outsideControls.rearBrakeOn = true;
            }
            else
            {
                outsideControls.rearBrakeOn = false;
            }

        }

        // The lean flags are checked after both branches and replace Horizontal. leanval steps 0.1
        // per frame, so from 0 it takes about ten frames to reach 1, and it is not reset when the
        // lean is released.
        if(BikeControls_v.is_RightLean)
        {
            if(BikeControls_v.leanval<1)
            {
                BikeControls_v.leanval += 0.1f;
            }
            if(BikeControls_v.leanval>1)
            {
                BikeControls_v.leanval = 1f;
            }
            Debug.Log(BikeControls_v.leanval);
            outsideControls.Horizontal = BikeControls_v.leanval;
        }
        if (BikeControls_v.is_LeftLean)
        {
            if(BikeControls_v.leanval> -1)
            {
                BikeControls_v.leanval -= 0.1f;
            }
            if (BikeControls_v.leanval < -1)
            {
                BikeControls_v.leanval = -1f;
            }
            Debug.Log(BikeControls_v.leanval);
            outsideControls.Horizontal = BikeControls_v.leanval;
        }



        // On mobile the accelerometer rewrites HorizontalMassShift earlier in the frame, so E and
        // Q adjust it on top of that value.
        if (Input.GetKey(KeyCode.E))
        {
            outsideControls.HorizontalMassShift = outsideControls.HorizontalMassShift = outsideControls.HorizontalMassShift + 0.1f;
            if (outsideControls.HorizontalMassShift > 1.0f)
            {
                outsideControls.HorizontalMassShift = 1.0f;
            }
        }

        if (Input.GetKey(KeyCode.Q))
        {
            outsideControls.HorizontalMassShift = outsideControls.HorizontalMassShift = outsideControls.HorizontalMassShift - 0.1f;
            if (outsideControls.HorizontalMassShift < -1.0f)
            {
                outsideControls.HorizontalMassShift = -1.0f;
            }
        }

        // GetKeyDown makes each press toggle ESPMode once rather than on every frame the key is
        // held.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            if (outsideControls.ESPMode == false)
            {
                outsideControls.ESPMode = true;
            }
            else
            {
                outsideControls.ESPMode = false;
            }
        }

        if (BikeControls_v.is_restart)
        {
            outsideControls.restartBike = true;
        }
        else
        {
            outsideControls.restartBike = false;
        }
        if (Input.GetKey(KeyCode.RightShift))
        {
            outsideControls.fullRestartBike = true;
        }
        else
        {
            outsideControls.fullRestartBike = false;
        }


        // reverse is true only for the single frame in which C goes down.
        if (Input.GetKeyDown(KeyCode.C))
        {
            outsideControls.reverse = true;
        }
        else
        {
            outsideControls.reverse = false;
        }


        // Clamping to 1 keeps the index at least 0 after LoseTime drops timeLeft to 0.
        // signalLIghts needs at least three entries, lit from index 2 down to 0 as timeLeft goes
        // 3, 2, 1.
        timeLeft = Mathf.Clamp(timeLeft, 1, 3);
        signalLIghts[timeLeft - 1].sprite = GreenImg;
        // timeLeft stays at 1 once it gets there, so this runs on every later frame and schedules
        // objectDisable each time. The startRace check means the race starts and the AI leg flag
        // is set only once.
        if (timeLeft < 2)
        {
            Invoke("objectDisable", 1f);

            if (!outsideControls.startRace)
            {
                outsideControls.startRace = true;
                AiAnimationControler.isLegOnAnim = true;
            }
            
        }

        
        
    }
    /// <summary>
    /// Loops for the component's whole lifetime. timeLeft starts at 3, becomes 2 at 1.5 s and 1 at
    /// 3 s, and the race then starts.
    /// </summary>
    IEnumerator LoseTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.5f);
            timeLeft--;
            timeLeft = Mathf.Clamp(timeLeft, 0, 3);

        }

    }
    void objectDisable()
    {
        txt_CountDownTimre.gameObject.SetActive(false);
        SignalLightParent.SetActive(false);
    }
}
