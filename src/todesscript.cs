/*
 * Plays the death sound once isdead is set, restarting it each time it finishes.
 */
using UnityEngine;

public class todesscript : MonoBehaviour
{
    public bool isdead;
    public AudioSource death;
    void Start()
    {
        // Replaces any inspector assignment with this object's AudioSource.
        death = GetComponent<AudioSource>();
    }


    void Update()
    {
        Debug.Log("updte");
        if (isdead && !death.isPlaying)
        {
            Debug.Log("tod");
            death.Play();
        }
        
    }
}
