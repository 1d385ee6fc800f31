// Stand-in for the RAIN AI plug-in: the rig and mind take the behaviour tree they are given and run nothing.
// The CPU players' decisions are the game's own code.
using System.Collections.Generic;
using UnityEngine;

namespace RAIN.BehaviorTrees
{
	public class BTAsset : ScriptableObject
	{
	}

	public class BTAssetBinding
	{
	}
}

namespace RAIN.Minds
{
	public class RAINMind
	{
	}

	public class BasicMind : RAINMind
	{
		public void SetBehavior(RAIN.BehaviorTrees.BTAsset behaviorAsset, List<RAIN.BehaviorTrees.BTAssetBinding> bindings)
		{
		}
	}
}

namespace RAIN.Core
{
	public class AI
	{
		public RAIN.Minds.RAINMind Mind = new RAIN.Minds.BasicMind();
	}

	public class AIRig : MonoBehaviour
	{
		private AI ai;

		public AI AI
		{
			get { return ai ?? (ai = new AI()); }
		}

		public void AIAwake()
		{
		}

		public void AIStart()
		{
		}
	}
}
