/*
 * While this object is enabled, it hides the tray of each surgery whose singleton exists, and
 * shows those trays again when it is disabled.
 */
using UnityEngine;
using UnityEngine.Events;
using BayatGames.SaveGameFree;

public class trayActivator : MonoBehaviour {

    public UnityEvent eventsOnEnable;
    public UnityEvent eventsOnDisable;
	
    public bool invokeOnEnable = true;

    void OnEnable()
    {
        // Each singleton is null-checked because a scene may hold only some of the surgeries.
        if(NoseSurgery._instance != null)
        NoseSurgery._instance.tray.SetActive(false);
        if (HairTransplant._instance != null)
            HairTransplant._instance.tray.SetActive(false);
        if (LipSurgery._instance != null)
            LipSurgery._instance.tray.SetActive(false);
        if (ScarSurgery._instance != null)
            ScarSurgery._instance.tray.SetActive(false);
    }

    /// <summary>
    /// Lets a button or another script fire eventsOnEnable on demand.
    /// </summary>
    public void InvokeEventsManually()
    {
        eventsOnEnable.Invoke();
    }


    void OnDisable()
    {
        if (NoseSurgery._instance != null)
            NoseSurgery._instance.tray.SetActive(true);
        if (HairTransplant._instance != null)
            HairTransplant._instance.tray.SetActive(true);
        if (LipSurgery._instance != null)
            LipSurgery._instance.tray.SetActive(true);
        if (ScarSurgery._instance != null)
            ScarSurgery._instance.tray.SetActive(true);
    }
}
