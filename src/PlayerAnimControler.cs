/*
 * Caches the object's Animator in Start. Update does no work.
 */
using UnityEngine;

public class PlayerAnimControler : MonoBehaviour
{
    Animator myanim;

    void Start()
    {
        myanim = GetComponent<Animator>();
    }


    void Update()
    {
    }
}
