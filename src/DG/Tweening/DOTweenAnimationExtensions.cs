/// <summary>
/// 通用扩展工具
/// </summary>
using UnityEngine;
namespace DG.Tweening
{
    public static class DOTweenAnimationExtensions
    {
        public  static bool IsSameOrSubclassOf<T>(this Component t)
        {
            return t is T;
        }
    }

}
