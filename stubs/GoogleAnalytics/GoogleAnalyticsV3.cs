// Stand-in for Google Analytics (GoogleAnalyticsV3 and EventHitBuilder): nothing is sent; each
// hit is logged. The tracker is a component, as GaRef holds it in a scene reference (ga); instance
// is one not placed in a scene.
using System.Text;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static readonly GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();

	public void LogScreen(string title)
	{
		Debug.Log("GoogleAnalytics stand-in: screen " + title);
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("GoogleAnalytics stand-in: event " + category + " / " + action + " / " + label + " / " + value);
	}

	public void LogEvent(EventHitBuilder builder)
	{
		Debug.Log("GoogleAnalytics stand-in: event " + builder.text);
	}
}

public class EventHitBuilder
{
	internal readonly StringBuilder text = new StringBuilder();

	public EventHitBuilder SetEventCategory(string category) { text.Append(category); return this; }
	public EventHitBuilder SetEventAction(string action) { text.Append(" / " + action); return this; }
	public EventHitBuilder SetEventValue(long value) { text.Append(" / " + value); return this; }
	public EventHitBuilder SetCustomDimension(int index, string value) { text.Append(" / dim" + index + "=" + value); return this; }
}
