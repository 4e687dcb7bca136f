/// <summary>
/// 通用扩展工具
/// </summary>
using UnityEngine;
using UnityEngine.UI;
namespace DG.Tweening
{
    public static class DOTweenAnimationExtensions
    {
        /// <summary>
        /// Returns true when the component is T or derives from or implements it. A null component
        /// returns false.
        /// </summary>
        public  static bool IsSameOrSubclassOf<T>(this Component t)
        {
            return t is T;
        }

        /// <summary>
        /// The enum's integer value is used as the lookup key, e.g. an ID of 5 fetches text "5".
        /// </summary>
        public static void SetText(this Text t, TextID ID)
        {
            t.text = LanguageManager.Instance.GetText(((int)ID).ToString());
        }
    }

}
