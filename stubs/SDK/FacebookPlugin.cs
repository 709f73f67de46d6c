// Stand-in for the Facebook and share plugin (SA_Singleton, SPFacebook, FBResult, SPShareUtility, AN_PlusShareResult): a plain stand-in, nothing is contacted; shared texts are kept.
using System;
using System.Collections.Generic;

public class SA_Singleton<T> where T : class, new()
{
	internal static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = new T();
			return instance;
		}
	}
}

public class FBResult
{
}

public class SPFacebook
{
	public Action OnInitCompleteAction;
	public Action<bool> OnFocusChangedAction;
	public Action<FBResult> OnAuthCompleteAction;

	public bool IsInited { get; private set; }
	public bool IsLoggedIn { get; private set; }

	public void Init()
	{
		IsInited = true;
		if (OnInitCompleteAction != null)
			OnInitCompleteAction();
	}

	public void Login()
	{
		IsLoggedIn = true;
		if (OnAuthCompleteAction != null)
			OnAuthCompleteAction(new FBResult());
	}
}

public static class SPShareUtility
{
	// What was handed to the share dialogs, as the host keeps opened URLs.
	public static readonly List<string> shared = new List<string>();

	public static void TwitterShare(string status)
	{
		shared.Add(status);
	}
}

public class AN_PlusShareResult
{
	public bool IsSucceeded { get; private set; }

	public AN_PlusShareResult(bool isSucceeded)
	{
		IsSucceeded = isSucceeded;
	}
}
