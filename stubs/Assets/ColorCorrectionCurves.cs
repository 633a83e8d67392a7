// Stand-in for Unity's standard-assets image effect: only whether it is enabled is kept.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class ColorCorrectionCurves : MonoBehaviour { }
}
