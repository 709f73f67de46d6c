/*
 * When enabled, turns on the UI audio listener and makes menuPanel the base panel of the shared
 * UserInterface.
 */
using UnityEngine;

public class Titlescreen : MonoBehaviour
{
    public GameObject menuPanel;

    private void OnEnable()
    {
            UserInterface.Instance.audioListener.enabled = true;

        UserInterface.Instance.setPanelEnabled();
        UserInterface.Instance.setBasePanel(menuPanel);
    }

    private void OnDisable()
    {
    }
}
