/*
 * An empty behaviour whose callbacks also run in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CobrandButton : MonoBehaviour {
}
