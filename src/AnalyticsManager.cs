using System.Collections.Generic;

public class AnalyticsManager : CustomUnitySingletonPersistent<AnalyticsManager>
{
	/// <summary>
	/// One event per parameter: the name is the category, the key the action, the value the label.
	/// </summary>
	public void SendEventHit(string name, Dictionary<string, object> parameters)
	{
		foreach (KeyValuePair<string, object> parameter in parameters)
		{
			PersistentLocalSingleton<SeltetorGoogleAnalytics>.Instance.sendEventHit(name, parameter.Key, parameter.Value.ToString());
		}
	}
}
