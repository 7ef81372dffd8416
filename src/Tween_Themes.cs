/*
 * Animates the theme-selection screen in and out with iTween and AlphaScript. Themes_In fades and
 * scales the title, slides the navigation buttons to fixed local x positions and bounces the four
 * theme panels up to full scale one after another. It then brings in the three time-of-day
 * buttons. Themes_Out sends the same objects to local x ±1500 or to scale 0 with no delays, and
 * neither method stops tweens already running on these objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Tween_Themes : MonoBehaviour
{ 
	/// <summary>
	/// Set in Awake to the instance that woke last, which gives other code static access to
	/// Themes_In and Themes_Out.
	/// </summary>
	public static Tween_Themes myScript;	
	
    /// <summary>
    /// Inspector-assigned objects. Both methods dereference these objects, so an unassigned
    /// reference throws when the method reaches it.
    /// </summary>
    public GameObject BG_MissionSel, Ttl, Btn_Back, Icon, Btn_Next, Panel_Themes, Panel_City, 
	Panel_Hw, Panel_Snow, Panel_Desert, Btn_Day, Btn_Evng, Btn_Night, Icon_Way,  
	Panel_IconsTheme, Panel_IconsThemeTime;
    
    void Awake () 
    {
		myScript = this;
    }

    public void Themes_In()
    {
		AlphaScript.AlphFade (Ttl.gameObject, 1.0f, 2.0f, 0.0f, iTween.EaseType.linear, true);
		// The title ends slightly taller than wide (y 1.1 against x 1) and settles with a bouncing
		// ease.
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash ("x", 1, "y", 1.1, "time", 1.0f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));		
		// With islocal true and only x given, MoveTo changes the local x alone, so each element
		// keeps its y and z.
		iTween.MoveTo(Btn_Back.gameObject, iTween.Hash ("x", -475, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));		
		iTween.MoveTo(Icon.gameObject, iTween.Hash ("x", 478.7, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo)); 
		iTween.MoveTo(Btn_Next.gameObject, iTween.Hash ("x", 384, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo)); 		
		// Delays step by 0.1 s, from 0.1 to 0.4, so the City, Hw, Snow and Desert panels bounce in
		// one after another.
		iTween.ScaleTo(Panel_City.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1.0f, "delay", 0.1, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.ScaleTo(Panel_Hw.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1.0f, "delay", 0.2, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.ScaleTo(Panel_Snow.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1.0f, "delay", 0.3, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.ScaleTo(Panel_Desert.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1.0f, "delay", 0.4, "easetype", iTween.EaseType.easeOutBounce));		
		// The Day, Evening and Night buttons continue the stagger at 0.5, 0.6 and 0.7 s. They land
		// 115 units apart at x -115, 0 and 115, and each scale tween below uses the same delay, so
		// every button grows while it slides.
		iTween.MoveTo(Btn_Day.gameObject, iTween.Hash ("x", -115, "time", 1, "islocal", true, "delay", 0.5, "easetype", iTween.EaseType.easeOutExpo));		
		iTween.MoveTo(Btn_Evng.gameObject, iTween.Hash ("x", 0, "time", 1, "islocal", true, "delay", 0.6, "easetype", iTween.EaseType.easeOutExpo));		
		iTween.MoveTo(Btn_Night.gameObject, iTween.Hash ("x", 115, "time", 1, "islocal", true, "delay", 0.7, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Btn_Day.gameObject, iTween.Hash ("x", 1.1, "y", 1.1, "time", 1, "delay", 0.5, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.ScaleTo(Btn_Evng.gameObject, iTween.Hash ("x", 1.1, "y", 1.1, "time", 1.0f, "delay", 0.6, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.ScaleTo(Btn_Night.gameObject, iTween.Hash ("x", 1.1, "y", 1.1, "time", 1.0f, "delay", 0.7, "easetype", iTween.EaseType.easeOutBounce));
		AlphaScript.AlphFade (BG_MissionSel.gameObject, 0.5f, 1.0f, 0.0f, iTween.EaseType.linear, true);
		// Both icon panels slide in at once with no delay and land at local x 82 and 286.
		iTween.MoveTo(Panel_IconsTheme.gameObject, iTween.Hash ("x", 82, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));		
		iTween.MoveTo(Panel_IconsThemeTime.gameObject, iTween.Hash ("x", 286, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo)); 		
    }
	
	public void Themes_Out()
    {	
		// All exit tweens start at once with zero delay. Most last 0.5 s, while the theme panels
		// and the icon panels take 1 s.
		AlphaScript.AlphFade (Ttl.gameObject, 0.0f, 0.5f, 0.0f, iTween.EaseType.linear, true);
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.MoveTo(Btn_Back.gameObject, iTween.Hash ("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));		
		iTween.MoveTo(Icon.gameObject, iTween.Hash ("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo)); 
		iTween.MoveTo(Btn_Next.gameObject, iTween.Hash ("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));		
		// The theme panels shrink to scale 0 in place rather than sliding away.
		iTween.ScaleTo(Panel_City.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1.0f, "delay", 0.0, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.ScaleTo(Panel_Hw.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1.0f, "delay", 0.0, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.ScaleTo(Panel_Snow.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1.0f, "delay", 0.0, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.ScaleTo(Panel_Desert.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1.0f, "delay", 0.0, "easetype", iTween.EaseType.easeOutBounce));		
		// The time-of-day buttons slide back to local x 0 while shrinking to 0 in 0.25 s. They
		// collapse toward the centre and are gone before the slide ends.
		iTween.MoveTo(Btn_Day.gameObject, iTween.Hash ("x", 0, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));		
		iTween.MoveTo(Btn_Evng.gameObject, iTween.Hash ("x", 0, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));		
		iTween.MoveTo(Btn_Night.gameObject, iTween.Hash ("x", 0, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Btn_Day.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.25, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.ScaleTo(Btn_Evng.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.25, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.ScaleTo(Btn_Night.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.25, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(Panel_IconsTheme.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));		
		iTween.MoveTo(Panel_IconsThemeTime.gameObject, iTween.Hash ("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));		
    }	
}
