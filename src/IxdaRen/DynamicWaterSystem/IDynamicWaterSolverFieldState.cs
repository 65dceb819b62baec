/*
 * Interface for reading a solver field value at horizontal coordinates.
 */
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
	public interface IDynamicWaterSolverFieldState {
		float GetFieldValue(float x, float z);
	}
}
