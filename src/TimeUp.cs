using UnityEngine;

public class TimeUp : MonoBehaviour
{
    #region Public Fields

    #endregion

    #region Private Fields

    #endregion

    #region Mono

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Needs a TimeManager to have run Awake, since the panel is reached through its static
    /// instance.
    /// </summary>
    public void call()
    {
        TimeManager._instance.levelFailPanel.SetActive(true);
    }

    #endregion
}
