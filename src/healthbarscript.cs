/*
 * Mirrors health values onto a UI slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class healthbarscript : MonoBehaviour
{
    public Slider slider;
    /// <summary>
    /// Sets both the range and the current value, so the bar starts full.
    /// </summary>
    public void SetaxHealth(int maxhealth)
    {

        slider.maxValue = maxhealth;
        slider.value = maxhealth;
    }
    public void SetHealth(int health) {
        slider.value = health;
    }
}
