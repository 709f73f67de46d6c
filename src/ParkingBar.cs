using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references to the countdown and progress UI.
/// </summary>
public class ParkingBar : MonoBehaviour
{
    public GameObject countDownObject;          //reference to game object holding the 3 2 1 values
    public Slider progressBar;                  //reference to the progress bar
    public Text timerLabel;                  //reference to text showing elapsed time


    private void OnEnable()
    {
        // Clears the leftover time text each time it is shown.
        timerLabel.text = string.Empty;
    }
}
