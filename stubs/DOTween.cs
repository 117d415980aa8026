// Stand-in for the DOTween plug-in (namespaces DG, DG.Tweening): Transform.DOMove with SetEase and
// SetLoops and SetLink, the calls this project makes. A hidden object moves the transforms frame by frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear }
    public enum LoopType { Yoyo }

    public class Tweener
    {
        internal Transform target;
        internal Vector3 from, to;
        internal float duration, elapsed;
        internal int loops = 1;
        internal GameObject link;

        public Tweener SetEase(Ease ease) => this; // Linear, the one ease there is here
        public Tweener SetLoops(int loops, LoopType loopType) { this.loops = loops; return this; }
        public Tweener SetLink(GameObject gameObject) { link = gameObject; return this; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            var tween = new Tweener { target = target, from = target.position, to = endValue, duration = duration };
            DOTweenComponent.Add(tween);
            return tween;
        }
    }

    class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (instance == null)
            {
                instance = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
                DontDestroyOnLoad(instance.gameObject);
            }
            instance.tweens.Add(tween);
        }

        // Each loop runs from start to end; Yoyo loops turn back at each end; -1 loops for ever. A tween
        // ends quietly with its linked object; one whose target is gone is killed with a warning.
        void Update()
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tween.link is GameObject link && link == null) { tweens.Remove(tween); continue; }
                if (tween.target == null) { Debug.LogWarning("DOTween: a tween's target is missing, so the tween was killed"); tweens.Remove(tween); continue; }
                tween.elapsed += Time.deltaTime;
                int done = tween.duration > 0f ? (int)(tween.elapsed / tween.duration) : int.MaxValue;
                bool over = tween.loops != -1 && done >= tween.loops;
                if (over) tweens.Remove(tween);
                float t = over ? 1f : tween.elapsed / tween.duration - done;
                if ((over ? tween.loops - 1 : done) % 2 == 1) t = 1f - t;
                tween.target.position = Vector3.Lerp(tween.from, tween.to, t);
            }
        }
    }
}
