// Stand-in for the Spriter renderer, which is not rebuilt here: an animation only has a name and
// runs one second of game time; nothing is drawn. DOTween (DG.Tweening) is only a namespace here.
using System;
using UnityEngine;

namespace SpriterDotNet { }

namespace Spriter2UnityDX { }

namespace DG.Tweening { }

namespace SpriterDotNetUnity
{
    public class SpriterDotNetBehaviour : MonoBehaviour
    {
        public UnityAnimator Animator = new UnityAnimator();

        void Update() => Animator.Advance(Time.deltaTime);
    }

    public class UnityAnimator
    {
        public event Action<string> AnimationFinished;
        public string CurrentAnimation = "idle";
        float elapsed;

        public void Play(string name)
        {
            CurrentAnimation = name;
            elapsed = 0;
        }

        internal void Advance(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed >= 1 - 1e-4f)
            {
                elapsed = 0;
                AnimationFinished?.Invoke(CurrentAnimation);
            }
        }
    }
}
