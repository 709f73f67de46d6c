using UnityEngine;

/// <summary>
/// The base of the UI panels.
/// </summary>
public class BaseUIPanelScript : MonoBehaviour
{
}
