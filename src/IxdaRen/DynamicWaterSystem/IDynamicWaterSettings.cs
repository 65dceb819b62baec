/*
 * Read-only settings for a water simulation, combining grid, solver, mesh and obstruction options
 * with the field and volume interfaces.
 */
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
	public interface IDynamicWaterSettings : IDynamicWaterFieldState, IDynamicWaterFluidVolume {
		Vector2Int GridSize { get; }
		float NodeSize { get; }
		DynamicWaterSolver Solver { get; }
		bool CalculateNormals { get; }
		bool UseFastNormals { get; }
		bool SetTangents { get; }
		bool UseObstructions { get; }
		int ObstructionDataErosion { get; }
		bool MeshBakeObstructionData { get; }

		int MaxResolution();
		float MaxSpeed();
		BoxCollider PlaneCollider { get; }
	}
}
