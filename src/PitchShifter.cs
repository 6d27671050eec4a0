/*
 * Picks a random pitch within pitchRange once, when Start runs.
 */
using UnityEngine;
using PigeonCoopToolkit.Utillities;

public class PitchShifter : MonoBehaviour 
{
	public Range pitchRange;
	public AudioSource src;
	void Start () 
	{
	    // UnityEngine.Random.Range with floats can return either end of the range.
	    src.pitch = Random.Range(pitchRange.Min, pitchRange.Max);
	}
}
