/*
 * Names common shader texture properties, with Other as a catch-all, and declares a struct of four
 * uint fields.
 */
using UnityEngine;
using System;
using SimpleJSON;

namespace GARRITIX
{
	[Serializable]
	public enum CommonShaderProperties
	{
		_MainTex,
		_BumpMap,
		_Cube,
		_DecalTex,
		_Detail,	
		_ParallaxMap,
		Other
	}
}

internal struct ABCDStruct
{
	public uint A;
	public uint B;
	public uint C;
	public uint D;
}
