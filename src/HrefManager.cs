/*
 * Opens a web address when a hyperlink in the TextPic on the same GameObject is clicked. OnEnable
 * subscribes OnHrefClick to that component's onHrefClick event and OnDisable removes it, so clicks
 * are handled only while this component is enabled. The name-to-URL pairs come from the
 * inspector-filled list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;
using System;

public class HrefManager : MonoBehaviour
{
    public List<HyperLinkDetails> hyperLinkDetails = new List<HyperLinkDetails>();

    
    void OnEnable()
    {
        // A TextPic must be on this GameObject, or GetComponent returns null and this line throws.
        this.gameObject.GetComponent<TextPic>().onHrefClick.AddListener(OnHrefClick);
    }

    void OnDisable()
    {
        this.gameObject.GetComponent<TextPic>().onHrefClick.RemoveListener(OnHrefClick);
    }

    void OnHrefClick(string hrefName)
    {
        Debug.Log("Click on the " + hrefName);
        for (int i = 0; i < hyperLinkDetails.Count; i++)
        {
            // Only the first entry with a matching name is opened. If no entry matches, nothing
            // happens.
            if(hyperLinkDetails[i].hyperlinkName == hrefName)
            {
                Application.OpenURL(hyperLinkDetails[i].hyperlinkURL);
                break;
            }
        }
    }

    
}

[Serializable]
public class HyperLinkDetails
{
    public string hyperlinkName;
    public string hyperlinkURL;
}
