/*
 * Turns on-screen button events into static flags that keyboardControls.Update reads each frame.
 * The forward and back handlers write keyboardControls' own static fields, but only while
 * keyboardControls._inst is set; otherwise they log and return. Lean, restart and front-brake
 * state are kept here as statics.
 */
using UnityEngine;


public class BikeControls_v : MonoBehaviour
{
    public static bool is_LeftLean;
    /// <summary>
    /// Shared lean amount. keyboardControls steps it by 0.1 per frame toward 1 or -1 while a lean
    /// flag is set, and nothing here resets it.
    /// </summary>
    public static float leanval = 0;
    public static bool is_restart;
    public static bool isFrntBreak;
  
    public void ForwardPress() {
        // Forward is not engaged while the brake flag is held, and this press does not clear
        // isbreak.
        if (keyboardControls._inst != null && !keyboardControls.isbreak)
        {
            keyboardControls.isForwardmove = true;
        }
        else { Debug.Log("Script not found"); return; }
    }
    public void ForwardRelese() {
        if (keyboardControls._inst != null)
        {
            keyboardControls.isForwardmove = false;
        }
        else { Debug.Log("Script not found"); return; }
    }
    public void BackWRelease()
    {
        if (keyboardControls._inst != null)
        {
            keyboardControls.isbreak = false;
        }
        else { Debug.Log("Script not found"); return; }
    }
    public void BackWPress()
    {
        if (keyboardControls._inst != null)
        {
            keyboardControls.isbreak = true;
        }
        else { Debug.Log("Script not found"); return; }
    }
    public static bool is_RightLean=false;
    public void Right_v(bool right_v){
        // Setting one side clears the other, so after either handler runs at most one lean flag is
        // true.
        is_RightLean = right_v;
        is_LeftLean = false;
    }
    public void Left_v(bool left_v)
    {
        is_RightLean = false;
        is_LeftLean = left_v;
    }
    public void RestartBykeDonw()
    {
        is_restart = true;
    }
    public void RestartBykeUp()
    {
        is_restart = false;
    }
    public void BreakPressUP () 
    {
        isFrntBreak = false;
    }
    public void BreakPressDown()
    {
        isFrntBreak = true;
    }
    public void BoosterUp()
    {
        Debug.Log("booster up");
    }
    public void BoosterDown()
    {
        Debug.Log("booster down");
    }

}
