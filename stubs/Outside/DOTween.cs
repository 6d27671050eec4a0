// Part of the stand-in (stubs/): stands in for the DOTween library's DOScale shortcut. The tween really runs:
// a hidden driver component moves the transform's localScale to the target over the duration in game time,
// with the library's default ease (out-quad), then removes itself.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOScale(this Transform target, Vector3 endValue, float duration)
        {
            ScaleTweenDriver driver = target.gameObject.AddComponent<ScaleTweenDriver>();
            driver.from = target.localScale;
            driver.to = endValue;
            driver.duration = duration;
        }
    }

    internal sealed class ScaleTweenDriver : MonoBehaviour
    {
        internal Vector3 from;
        internal Vector3 to;
        internal float duration;
        float elapsed;

        private void Update()
        {
            elapsed += Time.deltaTime;
            float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
            float eased = 1f - (1f - t) * (1f - t);
            transform.localScale = from + (to - from) * eased;
            if (t >= 1f)
                Destroy(this);
        }
    }
}
