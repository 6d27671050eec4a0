/*
 * Serializable float interval with an inclusive membership test.
 */
using System;
using UnityEngine;

namespace PigeonCoopToolkit.Utillities
{
	[Serializable]
	public class Range
	{
		public float Min;
		public float Max;
		
		public bool WithinRange(float value)
		{
			// Both ends count: with Min 1 and Max 2, values 1 and 2 are inside.
			return Min <= value && Max >= value;
		}
	}
}
