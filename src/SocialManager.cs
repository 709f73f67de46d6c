using UnityEngine;
using System.Collections.Generic;

public class SocialManager : PersistentLocalSingleton<SocialManager>
{
	System.Action onFacebookInit;
	System.Action onFacebookLogin;

	string CALNENIA_PAGE_ANDROID = "fb://page/000000000000000";
	string CALNENIA_PAGE_IPHONE = "fb://profile/000000000000000";
	string CALNENIA_PAGE_URL = "http://facebook.com/Calnenia/";
	protected override void CustomStart(){
			if(Application.isEditor)
			{
				return;
			}
#if UNITY_WEBPLAYER
#else
			SA_Singleton<SPFacebook>.Instance.OnInitCompleteAction += this.OnPluginFacebookInit;
			SA_Singleton<SPFacebook>.Instance.OnFocusChangedAction += this.OnFocusChanged;
			SA_Singleton<SPFacebook>.Instance.OnAuthCompleteAction += this.OnPluginFacebookAuth;
#endif
			if (!string.IsNullOrEmpty( CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.facebookId)) 
			{
				if(CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.hasLoginOnFacebook)
				{
					facebookLogin();
				}
				else
				{
					facebookInit();
				}
				
			}

	}

	public void facebookInit(System.Action onComplete = null)
	{
#if UNITY_WEBPLAYER
#else
		if(Application.isEditor)
		{
			return;
		}

		
		
		onFacebookInit = onComplete;
		
		if(SA_Singleton<SPFacebook>.Instance.IsInited)
		{
			if(onFacebookInit!=null)
			{
				onFacebookInit();
			}
			
			onFacebookInit = null;
		}
		else
		{
			SA_Singleton<SPFacebook>.Instance.Init();
		}
		
#endif
	}

	public void facebookLogin(System.Action onComplete = null)
	{
		#if UNITY_WEBPLAYER
#else
		
			if(Application.isEditor)
			{
				return;
			}
			
			
			facebookInit(()=>{
					

				onFacebookLogin = onComplete;
				
				if(SA_Singleton<SPFacebook>.Instance.IsLoggedIn)
				{
					if(onFacebookLogin!=null)
					{
						onFacebookLogin();
					}
					
					onFacebookLogin = null;
					return;
				}
				

				SA_Singleton<SPFacebook>.Instance.Login();
				
				});
		
#endif
	}

	private void OnPluginFacebookInit() {
		Debug.Log("FB init finished");
		
		if(onFacebookInit!=null)
		{
			onFacebookInit();
			onFacebookInit = null;
		}
	}

	private void OnPluginFacebookAuth(FBResult result) {
		if(SA_Singleton<SPFacebook>.Instance.IsLoggedIn) 
		{
			Debug.Log("user Login -> true");
			CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.hasLoginOnFacebook = true;
			if(onFacebookLogin!=null)
			{
				onFacebookLogin();
				onFacebookLogin = null;
			}
		} else {
			Debug.Log("Failed to log in");
		}
	}
	
	private void OnFocusChanged(bool focus) {
	}


	public void shareOnTwitter()
	{
		string text = "Play this awesome game: " + CustomUnitySingletonPersistent<LocalDataManager>.Instance.appName  +"   #"+ CustomUnitySingletonPersistent<LocalDataManager>.Instance.shortAppName;
		SPShareUtility.TwitterShare(text);
	}

	public void likePage()
	{
		if( Application.isEditor || Application.isWebPlayer  )
		{
			Application.OpenURL(CALNENIA_PAGE_URL);
		}else if (Application.platform == RuntimePlatform.IPhonePlayer ||
		          (Application.platform == RuntimePlatform.Android)) {
			CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("SocialAction",new Dictionary<string, object>
			      {
				{"Action","facebook_click"}
			});
			facebookLogin(()=>{
				CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("SocialAction",new Dictionary<string, object>
			      {
				{"Action","facebook_login"}
			});
				Application.OpenURL(Application.platform == RuntimePlatform.Android ?CALNENIA_PAGE_ANDROID : CALNENIA_PAGE_IPHONE);
				return;
			});

		}
	}

}
