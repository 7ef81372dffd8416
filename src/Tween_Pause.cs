/*
 * Only stores itself in the static myScript during Awake; Start and Update are empty.
 */
using UnityEngine;

public class Tween_Pause : MonoBehaviour 
{
	public static Tween_Pause myScript;

	void Awake()
	{
		myScript = this;	
	}

	void Start () 
	{
		
	}
	
	void Update ()
	{
		
	}		
}
