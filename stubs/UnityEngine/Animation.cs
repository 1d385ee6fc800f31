// Stand-in for Unity's engine (UnityEngine): Animator (keeps its parameters) and Animation (named clips played
// over their length, forward or backward; clips are made by the scene code with AddClip).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		T Get<T>(string name) { object v; return parameters.TryGetValue(name, out v) ? (T)v : default(T); }
		public float GetFloat(string name) { return Get<float>(name); }
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		// A trigger stays set until reset (no state machine here consumes it); what the clip it starts
		// animates, the scene code gives as triggered.
		public Action<string> triggered;
		public void SetTrigger(string name) { parameters[name] = true; lastTrigger = name; if (triggered != null) triggered(name); }
		internal string lastTrigger;
		public void ResetTrigger(string name) { parameters[name] = false; }
	}

	public class AnimationClip : Object { public float length; }

	[Serializable]
	public class AnimationState
	{
		public string name;
		public float time, speed = 1, length;
		public AnimationClip clip;
		public bool playing;
	}

	public class Animation : Behaviour
	{
		[SerializeField] List<AnimationState> states = new List<AnimationState>();

		public void AddClip(string name, float length)
		{
			AnimationClip c = new AnimationClip { length = length };
			c.name = name;
			states.Add(new AnimationState { name = name, length = length, clip = c });
		}
		public AnimationClip clip { get { return states.Count > 0 ? states[0].clip : null; } }
		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public bool isPlaying { get { return states.Exists(s => s.playing); } }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			AnimationState st = this[name];
			if (st == null) return false;
			foreach (AnimationState s in states) s.playing = false;
			st.playing = true;
			return true;
		}

		void Update()
		{
			foreach (AnimationState s in states)
			{
				if (!s.playing) continue;
				s.time += Time.deltaTime * s.speed;
				if (s.speed >= 0 ? s.time >= s.length : s.time <= 0) { s.playing = false; s.time = 0; }
			}
		}
	}
}
