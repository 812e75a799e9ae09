// A plain stand-in for the Unity engine: the animator keeps its parameters and the state last
// played; a sound played prints "sound <clip name>".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public float speed { get; set; } = 1;
        public IReadOnlyDictionary<string, object> parameters => values;
        public string state { get; private set; }

        public void SetBool(string name, bool value) => values[name] = value;
        public bool GetBool(string name) => values.TryGetValue(name, out var value) && (bool)value;
        public void SetFloat(string name, float value) => values[name] = value;
        public float GetFloat(string name) => values.TryGetValue(name, out var value) ? (float)value : 0;
        public void Play(string stateName) => state = stateName;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Console.WriteLine("sound " + clip.name);
    }
}
