/*
 * Plain container holding the per-vertex and index arrays of a mesh.
 */
using System;
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
	internal struct MeshStruct {
		public Int32[] Triangles;
		public Vector3[] Vertices;
		public Vector3[] Normals;
		public Vector4[] Tangents;
		public Vector2[] UV;
		public Color32[] Colors32;
	}
}
