/*
 * Base behaviour for demo scenes: each level load keeps the screen awake and fades in from black,
 * and Escape fades to black, then loads the menu scene from the fade's callback.
 */
using UnityEngine;

public abstract class SS_DemoGUI : MonoBehaviour
{
  protected bool visible = true;
  public Texture2D Logo;

  protected virtual void OnLevelWasLoaded(int level)
  {
    Application.targetFrameRate = 10000;
    Screen.sleepTimeout = SleepTimeout.NeverSleep;
    SS_CameraFade.StartAlphaFade(Color.black, true, 0.5f, 0.5f);
  }

  /// <summary>
  /// Restores the system sleep setting, undoing the never-sleep value set on load.
  /// </summary>
  protected virtual void OnDestroy() => Screen.sleepTimeout = SleepTimeout.SystemSetting;

  protected virtual void Start() => this.useGUILayout = false;

  protected virtual void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape))
      SS_CameraFade.StartAlphaFade(Color.black, false, 0.5f, 0.0f, () => Application.LoadLevel("SS_Menu"));
    // Menu or Return flips the visible flag, which subclasses can read to show or hide their GUI.
    if (!Input.GetKeyDown(KeyCode.Menu) && !Input.GetKeyDown(KeyCode.Return))
      return;
    this.visible = !this.visible;
  }
}
