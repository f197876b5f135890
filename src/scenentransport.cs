/*
 * A trigger zone that, when the Player enters, moves forward or back a level through the
 * ScenesControlller singleton, depending on the Next and Prev flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class scenentransport : MonoBehaviour
{
    public bool Next;
    public bool Prev;

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("Player") && Next)
        {
            ScenesControlller.instance.NextLevel();
        }
        if (collision.CompareTag("Player") && Prev)
        {
            ScenesControlller.instance.PrevLevel();
        }

    }
}
