/*
 * Starts Unity Analytics with a project identifier when the object starts.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class UnityAnalyticsIntegration : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UnityAnalytics.StartSDK ("YOUR_ANALYTICS_PROJECT_ID");
	}
}
