// Stand-in for the TextPic component of the UI extensions: a Text whose <a href=NAME> links raise
// onHrefClick with the link's name when clicked.
using System.Text.RegularExpressions;
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    public class TextPic : Text
    {
        public class HrefClickEvent : UnityEvent<string>
        {
        }

        public HrefClickEvent onHrefClick = new HrefClickEvent();

        /// <summary>Clicks the link of that name, when the text holds one.</summary>
        public bool ClickLink(string hrefName)
        {
            foreach (Match m in Regex.Matches(text, "<a href=([^>]+)>"))
            {
                if (m.Groups[1].Value.Trim('"', '\'') != hrefName) continue;
                onHrefClick.Invoke(hrefName);
                return true;
            }
            return false;
        }
    }
}
