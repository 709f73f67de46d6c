/*
 * Declares an empty component with no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausePanel : MonoBehaviour
{
}
