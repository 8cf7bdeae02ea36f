// Stand-in for UnityEngine.UI: Image (sprite, color, fillAmount clamped to 0..1, raycastTarget,
// SetNativeSize, CrossFadeAlpha fading an alpha of its own), Text and Button. Called members only.
using System.Collections;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        /// <summary>The alpha that CrossFadeAlpha fades, apart from color.</summary>
        public float canvasAlpha = 1f;
        [System.NonSerialized] Coroutine fading;

        /// <summary>Fades canvasAlpha over the duration; on an inactive object it is set at once.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            if (fading != null) StopCoroutine(fading);
            if (!gameObject.activeInHierarchy || duration <= 0)
            {
                canvasAlpha = alpha;
                return;
            }
            fading = StartCoroutine(Fade(canvasAlpha, alpha, duration, ignoreTimeScale));
        }

        IEnumerator Fade(float from, float to, float duration, bool ignoreTimeScale)
        {
            float elapsed = 0;
            while (elapsed < duration)
            {
                yield return null;
                elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                canvasAlpha = Mathf.Lerp(from, to, elapsed / duration);
            }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1f;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }

        public void SetNativeSize()
        {
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
    }
}
