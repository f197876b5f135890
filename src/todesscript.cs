using UnityEngine;

public class todesscript : MonoBehaviour
{
    public bool isdead;
    public AudioSource death;
    void Start()
    {
        death = GetComponent<AudioSource>();
    }


    /// <summary>
    /// Once isdead is set, Play is called every frame, so the sound restarts each frame.
    /// </summary>
    void Update()
    {
        Debug.Log("updte");
        if (isdead)
        {
            Debug.Log("tod");
            death.Play();
        }
        
    }
}
