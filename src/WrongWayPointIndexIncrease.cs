/*
 * A one-shot checkpoint trigger. When an object tagged "myplayer" enters it, the shared
 * AngleFinding.index_v advances and the next destination object is activated and set as
 * controlHub.responTolookAt. The trigger then deactivates itself.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WrongWayPointIndexIncrease : MonoBehaviour
{
    GameObject controlHub;
    controlHub outsidecontrols;
    int temp=0;
    // Start is called before the first frame update
    private void Start()
    {
        // Requires an object named gameScenario that carries a controlHub component.
        controlHub = GameObject.Find("gameScenario");
        outsidecontrols = controlHub.GetComponent<controlHub>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "myplayer")
        {
            if (AngleFinding._inst)
            {
                // With lengthOfAngleDestinations 5, index 3 becomes 4, which is the last index, so
                // temp counts a lap. At index 4 the else branch wraps the index to 0.
                if (AngleFinding.index_v < AngleFinding.lengthOfAngleDestinations - 1)
                {
                    AngleFinding.index_v++;
                    AngleFinding._inst.AngleDestination[AngleFinding.index_v].SetActive(true);
                    outsidecontrols.responTolookAt = AngleFinding._inst.AngleDestination[AngleFinding.index_v].transform;
                    if (AngleFinding.index_v == AngleFinding.lengthOfAngleDestinations - 1)
                    {
                        temp++;
                        Debug.Log("Lap finished" + temp);
                    }
                    
                }
                else
                {
                    Debug.Log(AngleFinding.index_v + "This is Last Index jordan");
                    // The wrap activates destination 0 but leaves responTolookAt on the previous
                    // target.
                    AngleFinding.index_v = 0;
                    AngleFinding._inst.AngleDestination[AngleFinding.index_v].SetActive(true);
                    
                }
                 gameObject.SetActive(false);
            }
            else
            {
                Debug.Log("AngleFinding script is null");
            }
            
        }
           
    }
}
