// Stand-in for 2D Toolkit's sprite animator: a clip that is played finishes on the animator's next
// Update, which then calls AnimationCompleted. No frames are drawn.
using System;
using UnityEngine;

public class tk2dSpriteAnimationClip
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    tk2dSpriteAnimationClip playing;

    public bool Playing
    {
        get { return playing != null; }
    }

    public void Play(string name)
    {
        playing = new tk2dSpriteAnimationClip();
    }

    void Update()
    {
        tk2dSpriteAnimationClip finished = playing;
        playing = null;
        if (finished != null && AnimationCompleted != null)
            AnimationCompleted(this, finished);
    }
}
