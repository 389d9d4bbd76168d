// Stand-in for Unity's legacy animation: Animation, AnimationClip and AnimationState. A clip has
// only a length; a playing state runs its time up to that length and stops.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class AnimationState
    {
        internal AnimationClip clip;

        public string name { get; internal set; }
        public float time { get; set; }
        public bool enabled { get; set; }

        public static implicit operator bool(AnimationState s)
        {
            return s != null;
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> states = new List<AnimationState>();

        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState s = new AnimationState();
            s.clip = clip;
            s.name = newName;
            states.Add(s);
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = Find(name);
            return s == null ? null : s.clip;
        }

        /// <summary>Plays the named clip from its start and stops the others.</summary>
        public bool Play(string animation)
        {
            AnimationState played = Find(animation);
            if (played == null)
                return false;
            foreach (AnimationState s in states)
                s.enabled = false;
            played.enabled = true;
            played.time = 0f;
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in states)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        public bool isPlaying
        {
            get { return states.Exists(s => s.enabled); }
        }

        /// <summary>Would pose the model at the states' times; there is no model to pose.</summary>
        public void Sample()
        {
        }

        /// <summary>Enumerates a copy, so that playing a state while enumerating is safe.</summary>
        public IEnumerator GetEnumerator()
        {
            return states.ToArray().GetEnumerator();
        }

        internal void Advance(float dt)
        {
            foreach (AnimationState s in states)
            {
                if (!s.enabled)
                    continue;
                s.time += dt;
                if (s.time >= s.clip.length)
                    s.enabled = false;
            }
        }

        AnimationState Find(string name)
        {
            return states.Find(s => s.name == name);
        }
    }
}
