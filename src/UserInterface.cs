using UnityEngine;

/// <summary>
/// Swaps the screens under a transition and keeps each screen's base and current panel.
/// </summary>
public class UserInterface : CustomUnitySingleton<UserInterface>
{
	public AudioListener audioListener;
	public GameObject storePanel;
	public GameObject panelsContainer;
	/// <summary>
	/// Indexed by ScreenName.
	/// </summary>
	public GameObject[] screens;
	public TransitionAnim transitionAnim;

	internal ScreenName currentScreen;

	bool isTransition;
	GameObject basePanel;
	GameObject currentPanel;

	protected override void Start()
	{
		for (int i = 0; i < screens.Length; i++)
			screens[i].SetActive(i == (int)currentScreen);
	}

	/// <summary>
	/// Dropped while a transition runs. The track comes up before the Game screen shows, since its
	/// children read the race manager when they are enabled.
	/// </summary>
	public void changeScreen(ScreenName screen)
	{
		if (isTransition)
			return;
		isTransition = true;

		transitionAnim.startTransition(delegate
		{
			screens[(int)currentScreen].SetActive(false);
			if (currentScreen == ScreenName.Game)
				LevelContainer.Instance.DeActivateTrack();

			if (screen == ScreenName.Game)
				LevelContainer.Instance.ActivateTrack();
			screens[(int)screen].SetActive(true);
			currentScreen = screen;

			PersistentLocalSingleton<SeltetorGoogleAnalytics>.Instance.changeScreen(screen.ToString());
			transitionAnim.endTransitionAnim();
		});
	}

	public void endTransition()
	{
		isTransition = false;
	}

	public void setBasePanel(GameObject panel)
	{
		if (currentPanel != null)
			currentPanel.SetActive(false);
		if (basePanel != null)
			basePanel.SetActive(false);
		panel.SetActive(true);
		basePanel = panel;
		currentPanel = panel;
	}

	public void goToPanel(GameObject panel)
	{
		if (currentPanel != null)
			currentPanel.SetActive(false);
		panel.SetActive(true);
		currentPanel = panel;
	}

	public void setPanelEnabled()
	{
		panelsContainer.SetActive(true);
	}
}
