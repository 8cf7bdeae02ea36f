/*
 * When the animator leaves the state this behaviour is attached to, it swaps the time manager's
 * rewarded panel for the level-fail panel and sends an analytics design event for each surgery
 * root that is still active.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class MyStateTmer : StateMachineBehaviour {

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		TimeManager._instance.rewardedPanel.SetActive (false);
		TimeManager._instance.levelFailPanel.SetActive (true);


		// Each root is null-checked before activeInHierarchy is read; if several are active, one
		// event is sent for each of them.
		if (TimeManager._instance.nose != null) {
			if (TimeManager._instance.nose.activeInHierarchy) {
				GameAnalytics.NewDesignEvent ("UI_Navigation:NoseSurgery:LevelFailPanel:Opened");
			}
		}
		if (TimeManager._instance.head != null) {
			if (TimeManager._instance.head.activeInHierarchy) {
				GameAnalytics.NewDesignEvent ("UI_Navigation:HeadSurgery:LevelFailPanel:Opened");
			}
		}
		if (TimeManager._instance.scar != null) {
			if (TimeManager._instance.scar.activeInHierarchy) {
				GameAnalytics.NewDesignEvent ("UI_Navigation:ScarSurgery:LevelFailPanel:Opened");
			}
		}
		if (TimeManager._instance.lips != null) {
			if (TimeManager._instance.lips.activeInHierarchy) {
				GameAnalytics.NewDesignEvent ("UI_Navigation:LipsSurgery:LevelFailPanel:Opened");
			}
		}
	}
}
