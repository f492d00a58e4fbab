using UnityEngine;

/// <summary>
/// The player's character: dives or stands.
/// </summary>
public class Neymar : MonoBehaviour
{
    private bool diving;

    public void SetDiving(bool b)
    {
        if (b != diving)
        {
            Debug.Log(b ? "Neymar dives" : "Neymar stands");
        }
        diving = b;
    }

    public void Die()
    {
        Debug.Log("Neymar is caught");
    }
}
