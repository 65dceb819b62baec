/*
 * Gives a cargo object a random mesh and material. Start picks the indices, and FreshCargo applies
 * them as shared assets to the target MeshFilter and MeshRenderer. Reset takes the targets from
 * the same GameObject, and GetCargoMesh copies meshes from reference MeshFilters into cargoMeshes.
 * Each step can also be run from the context menu.
 */
using UnityEngine;

public class CargoRandomSkin : MonoBehaviour {

    public MeshFilter targetCargoMeshFilter;
    public MeshRenderer targetCargoRenderer;
    public Mesh[] cargoMeshes;
    public MeshFilter[] cargoMeshFilters;
    public Material[] cargoMaterials;
    /// <summary>
    /// Stored so that FreshCargo can reapply a chosen skin without drawing again.
    /// </summary>
    public int meshIndex;
    public int materialIndex;

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor.
    /// </summary>
    public void Reset()
    {
        this.targetCargoMeshFilter = this.gameObject.GetComponent <MeshFilter>();
        this.targetCargoRenderer = this.gameObject.GetComponent<MeshRenderer>();
    }
    void Start () {
        RandomCargoSkin();
    }

    [ContextMenu("RandomCargoSkin")]
    public void RandomCargoSkin()
    {
        if (this.cargoMeshes.Length > 0)
        {
            // The upper bound is exclusive, so the modulo gives 0 to n−1; with 3 meshes, a draw of
            // 250 gives index 1.
            this.meshIndex = Random.Range(0, this.cargoMeshes.Length * 100) % this.cargoMeshes.Length;
        }
        if (this.cargoMaterials.Length > 0)
        {
            this.materialIndex = Random.Range(0, this.cargoMaterials.Length * 100) % this.cargoMaterials.Length;
        }
        FreshCargo();
    }

    [ContextMenu("FreshCargo")]
    public void FreshCargo()
    {
        // An empty array leaves the current mesh untouched.
        if (this.cargoMeshes.Length > 0)
        {
            this.targetCargoMeshFilter.sharedMesh = this.cargoMeshes[this.meshIndex];
        }
        if (this.cargoMaterials.Length > 0)
        {
            this.targetCargoRenderer.sharedMaterial = this.cargoMaterials[this.materialIndex];
        }
    }

    [ContextMenu("GetCargoMesh")]
    public void GetCargoMesh()
    {
        // Replaced with a new array sized to match cargoMeshFilters.
        this.cargoMeshes = new Mesh[this.cargoMeshFilters.Length];
        for (int i = 0; i < this.cargoMeshFilters.Length; i++)
        {
            this.cargoMeshes[i] = this.cargoMeshFilters[i].sharedMesh;
        }
    }
}
