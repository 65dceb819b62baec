/*
 * Interface for sampling the water surface height at a world position.
 */
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
	public interface IDynamicWaterFieldState {
		float GetWaterLevel(Vector3 position);
		float GetWaterLevel(float x, float y, float z);
		float GetWaterLevel(float x, float z);
	}
}
